/// <summary>
/// Gameplay events that the characters react to.
/// </summary>
public interface IGameplayAnim
{
	void GameStarting();
	void Throw();
	void BirdLanded(bool final);
	void GameOver();
	void Continue();
	void WinOver();
	void Normal();
	void Lose();
	void Win();
	void Aim();
	void Special(SpecialState specialState);
}

public enum SpecialState
{
	BirdRescue,
	BubbleMiss,
	BubbleHit,
	EnemyHit
}
