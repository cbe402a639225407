/*
 * Spawns a coin popup at a position, fades it in, flies it to a target transform and fades it out.
 * It then credits the coins to CoinManager and destroys the popup, all on LeanTween timers.
 * AddCoins can also spawn a second, later batch for sale bonus coins. Every timer can ignore time
 * scale.
 */
using Google2u;
using UnityEngine;
using Welrinor;

public class GlobalCoinsUI : WelrinorSingletonSafe<GlobalCoinsUI>
{
	public CoinsUI coinsUIPrefab;

	public Transform finalPosition;
	public Transform finalBackupPosition;

	public Transform defaultPosition;

	private float alphaCoinsTime = 0.5f;

	public void AddCoinsDefault(int value, int saleCoins = 0, float animationStartDelay = 0f, bool ignoreTimeScale = false)
	{
		AddCoins(defaultPosition.position, value, saleCoins, animationStartDelay, 2f, 0f, 1.25f, ignoreTimeScale);
	}

	public void AddCoins(Vector3 spawnPosition, int value, int saleCoins = 0, float animationStartDelay = 0f, float animationTime = 2f, float spawnDelay = 0.0f, float saleAddSpawnDelay = 1.25f, bool ignoreTimeScale = false)
	{
		// Zero or negative values log an error with the stack trace and spawn nothing, not even
		// the sale coins.
		if (value <= 0)
		{
			WelrinorLog.Error(gameObject.name + " : asking me to add zero coins at: " + StackTraceUtility.ExtractStackTrace(), null);
			return;
		}

		SpawnBonusCoins(spawnPosition, value, spawnDelay, animationStartDelay, animationTime, ignoreTimeScale);

		if (saleCoins > 0)
		{
			// The sale batch sits half a world unit lower and spawns saleAddSpawnDelay later. With
			// the default values it appears at 1.25s.
			Vector3 salePosition = spawnPosition + 0.5f * Vector3.down;
			SpawnBonusCoins(salePosition, saleCoins, spawnDelay + saleAddSpawnDelay, animationStartDelay, animationTime, ignoreTimeScale);
		}
	}

	private void SpawnBonusCoins(Vector3 spawnPosition, int value, float spawnDelay = 0.0f, float animationStartDelay = 0f, float animationTime = 2f, bool ignoreTimeScale = false)
	{
		LeanTween
			.delayedCall(spawnDelay, () =>
			{
				// The prefab is only checked when the delay ends. If it is null at that moment,
				// nothing spawns and no coins are credited.
				if (coinsUIPrefab != null)
				{
					CoinsUI coinsUI = Instantiate(coinsUIPrefab);
					// Parenting with worldPositionStays false takes on this canvas's space. The
					// later reparent to the target keeps the world position just set.
					coinsUI.transform.SetParent(transform, false);
					coinsUI.transform.position = spawnPosition;
					coinsUI.transform.rotation = Quaternion.Euler(Vector3.zero);
					coinsUI.Set(value);
					coinsUI.transform.SetParent(GetFinalPosition());
					// The coin prefab must carry a CanvasGroup, since every fade writes its alpha.
					StartTweening(coinsUI.GetComponent<CanvasGroup>(), value, animationStartDelay, animationTime, ignoreTimeScale);
				}
			})
			.setIgnoreTimeScale(ignoreTimeScale);
	}

	private void StartTweening(CanvasGroup canvasGroup, int value, float startAnimationDelay, float animationTime, bool ignoreTimeScale = false)
	{
		//remove alpha
		canvasGroup.alpha = 0;
		//increase alpha to make it visible
		LeanTween
			.value(canvasGroup.gameObject, (v) => { canvasGroup.alpha = v; }, 0, 1, alphaCoinsTime)
			.setIgnoreTimeScale(ignoreTimeScale);

		//decrease alpha a bit below to remove for jump to final destination
		//start movement animation after few seconds of alpha change
		LeanTween
			.delayedCall(gameObject, Mathf.Max(startAnimationDelay, alphaCoinsTime), () =>
			{
				// With animationTime 2, counting from here: the move runs 0–2s and the fade-out
				// 1–2s. Coins are credited at 1.6s and the object is destroyed at 1.8s.
				LeanTween
					.move(canvasGroup.gameObject, GetFinalPosition().position, animationTime)
					.setEase(LeanTweenType.easeOutExpo)
					.setIgnoreTimeScale(ignoreTimeScale);

				LeanTween
					.value(canvasGroup.gameObject, (v) => { canvasGroup.alpha = v; }, 1, 0, Mathf.Max(0.5f * animationTime, alphaCoinsTime))
					.setDelay(0.5f * animationTime)
					.setIgnoreTimeScale(ignoreTimeScale);
				//jump to top UI, increase coins, remove prefab
				LeanTween
					.delayedCall(0.8f * animationTime , () => { AddCurrency(value); })
					.setIgnoreTimeScale(ignoreTimeScale);
				
				LeanTween
					.delayedCall(0.9f * animationTime, () => { Destroy(canvasGroup.gameObject); })
					.setIgnoreTimeScale(ignoreTimeScale);
			})
			.setIgnoreTimeScale(ignoreTimeScale);
	}

	private Transform GetFinalPosition()
	{
		// The target is read both at reparent time and when the flight starts, so it can switch
		// between the two if the backup's active state changes.
		if (finalBackupPosition.gameObject.activeInHierarchy)
		{
			return finalBackupPosition;
		}
		else
		{
			return finalPosition;
		}

	}


	private void AddCurrency(int value)
	{
		CoinManager.Instance.Add(value);
	}
}
