/*
 * Drives one enemy character through gameplay events received as IGameplayAnim calls, playing
 * Spine animations through PlayAnim and sounds through the attached WelrinorAudioSource. Awake
 * hides the object, and Start chooses the animation-name set and sound set by theme: Boss,
 * MiniBoss, or minion for every other theme. GameStarting slides it in and shows it. BirdLanded
 * starts a coroutine that plays the hit after a per-theme delay and, on the final hit, the death
 * sequence, while Update returns a non-final hit to idle after hitDuration. LeanTween calls on
 * this object are cancelled when it is destroyed.
 */
using System;
using System.Collections;
using Welrinor;
using Spine.Unity;
using UnityEngine;

public class DragonItem : MonoBehaviour, IGameplayAnim
{
    private const float TOTAL_MOVE_TIME = 1.9f;

    public SkeletonAnimation spineAnimator;

    public EnemyTheme me;

    public Vector3 startPosition = Vector3.zero;

    public Vector3 endPosition = Vector3.zero;

    private bool isHit;

    private float hitTime;

    private float hitDuration = 1f;

    private float MiniBossExtraDelay = 1f;

    private WelrinorAudioSource audioSource;

    /// <summary>
    /// Skeleton playback speeds used for the idle, hit, die (sadTimeScale) and happy animations.
    /// </summary>
    public float idleTimeScale;

    public float hitTimeScale;

    public float sadTimeScale;

    public float happyTimeScale;

    private AnimName.EnemyAnimationName enemyAnim;

    private BaseManager.CharEnemy sfxEnemy;

    void IGameplayAnim.GameStarting()
    {
        // The entry sound plays at once while the move waits 1.5 s; the object is activated and
        // set idle only when the tween actually starts.
        gameObject.transform.localPosition = startPosition;
        audioSource.PlayOneShot(sfxEnemy.entry);
        LeanTween.moveLocal(gameObject, endPosition, TOTAL_MOVE_TIME).setDelay(1.5f).setOvershoot(0.5f)
            .setEase(LeanTweenType.easeOutBack)
            .setOnStart(delegate
            {
                gameObject.SetActive(true);
                PlayNormal();
            });
    }

    void IGameplayAnim.Throw()
    {
    }

    void IGameplayAnim.BirdLanded(bool final)
    {
        StartCoroutine(BirdLandedCor(final));
    }

    void IGameplayAnim.Normal()
    {
        // Stops any looping sound, such as the mock or happy loop, before returning to idle.
        audioSource.Stop();
        PlayAnim(enemyAnim.Idle, loop: true, idleTimeScale);
    }

    void IGameplayAnim.Aim()
    {
        PlayAnim(enemyAnim.Aim, loop: true, 1f);
    }

    void IGameplayAnim.Win()
    {
    }

    void IGameplayAnim.WinOver()
    {
    }

    void IGameplayAnim.Lose()
    {
        ((IGameplayAnim)this).GameOver();
    }

    void IGameplayAnim.Continue()
    {
        PlayAnim(enemyAnim.Continue, loop: true, 1f);
        audioSource.Play(sfxEnemy.Mock, 1f, true);
    }

    void IGameplayAnim.Special(SpecialState specialState)
    {
        // Only the two bubble states have animations; any other state leaves the current animation
        // playing.
        switch (specialState)
        {
            case SpecialState.BubbleMiss:
                PlayAnim(enemyAnim.BubbleMiss, loop: false, 1.8f);
                break;
            case SpecialState.BubbleHit:
                PlayAnim(enemyAnim.BubbleHit, loop: false, 0.9f);
                break;
        }
    }

    void IGameplayAnim.GameOver()
    {
        PlayAnim(enemyAnim.Happy, loop: true, happyTimeScale);
        audioSource.Play(sfxEnemy.happy, 1f, true);
    }

    /// <summary>
    /// Every listed theme waits 0.45 s except Minion_First at 0.57 s; unlisted themes are hit at
    /// once.
    /// </summary>
    private float HitAnimDelay
    {
        get
        {
            if (me == EnemyTheme.Boss)
            {
                return 0.45f;
            }
            else if (me == EnemyTheme.MiniBoss)
            {
                return 0.45f;
            }
            else if (me == EnemyTheme.Minion_Third)
            {
                return 0.45f;
            }
            else if (me == EnemyTheme.Minion_Second)
            {
                return 0.45f;
            }
            else if (me == EnemyTheme.Minion_First)
            {
                return 0.57f;
            }
            return 0f;
        }
    }

    /// <summary>
    /// Pause between starting the die animation and its sound: 2 s for Boss, 0.8 s for MiniBoss,
    /// none for minions.
    /// </summary>
    private float DieAnimDelay
    {
        get
        {
            if (me == EnemyTheme.Boss)
            {
                return 2f;
            }
            else if (me == EnemyTheme.MiniBoss)
            {
                return 0.8f;
            }
            else if (me == EnemyTheme.Minion_Third)
            {
                return 0f;
            }
            else if (me == EnemyTheme.Minion_Second)
            {
                return 0f;
            }
            else if (me == EnemyTheme.Minion_First)
            {
                return 0f;
            }
            return 0f;
        }
    }

    private void Awake()
    {
        // A zero startPosition counts as unset and keeps the position set in the scene.
        if (startPosition != Vector3.zero)
        {
            transform.localPosition = startPosition;
        }
        audioSource = GetComponent<WelrinorAudioSource>();
        // Hidden until something activates it, e.g. the tween in GameStarting; Start runs only
        // then.
        gameObject.SetActive(false);
    }

    private void Start()
    {
        if (me == EnemyTheme.Boss)
        {
            enemyAnim = new AnimName.BossAnimationName();
            sfxEnemy = WelrinorSingletonSafe<BaseManager>.Instance.sfxBoss;
        }
        else if (me == EnemyTheme.MiniBoss)
        {
            enemyAnim = new AnimName.MiniBossAnimationName();
            sfxEnemy = WelrinorSingletonSafe<BaseManager>.Instance.sfxMiniBoss;
        }
        else
        {
            enemyAnim = new AnimName.MinionAnimationName();
            sfxEnemy = WelrinorSingletonSafe<BaseManager>.Instance.sfxMinion;
        }
        // Only the Boss plays its one-shot Entry animation on Start.
        if (me == EnemyTheme.Boss)
        {
            PlayAnim(enemyAnim.Entry, loop: false, 1f);
        }
    }

    private void Update()
    {
        FixingHitAnimation();
    }

    private void FixingHitAnimation()
    {
        if (isHit)
        {
            // Example with 0.3 s frames: hitTime goes 0.3, 0.6, 0.9, 1.2, and the next frame,
            // seeing 1.2 > 1, clears isHit and plays idle.
            if (hitTime < hitDuration)
            {
                hitTime += Time.deltaTime;
            }
            else if (hitTime > hitDuration)
            {
                isHit = false;
                PlayNormal();
            }
        }
    }

    protected void OnDestroy()
    {
        LeanTween.cancel(gameObject);
    }

    private void PlayNormal()
    {
        // Unity's null check skips the call when the component was destroyed before a delayed
        // callback reached it.
        if (this != null)
        {
            ((IGameplayAnim) this).Normal();
        }
    }

    private void SpawnDeathPrefab()
    {
        GameObject deathEffect = UnityEngine.Object.Instantiate(WelrinorSingletonSafe<SpriteLoader>.Instance.effects.bossDeathEffect);
        deathEffect.transform.SetParent(transform, worldPositionStays: false);
    }

    private IEnumerator BirdLandedCor(bool final)
    {
        yield return new WaitForSeconds(HitAnimDelay);
        WelrinorSingletonScene<GameplayAnimReporter>.Instance.SpecialAnim(SpecialState.EnemyHit);
        PlayAnim(enemyAnim.Hit, loop: false, hitTimeScale);
        // Setting isHit and resetting hitTime restarts the one-second return-to-idle timer in
        // Update.
        isHit = true;
        hitTime = 0f;
        audioSource.PlayOneShot(sfxEnemy.hit, 1f);
        if (final)
        {
            // A final hit clears isHit so Update does not replace the death sequence with idle.
            isHit = false;
            WelrinorSingletonScene<GameplayController>.Instance.isBossDeathAnimationStart = true;
            WelrinorSingletonScene<GameplayAnimReporter>.Instance.SpecialAnim(SpecialState.EnemyHit);
            yield return new WaitForSeconds(0.7f);
            PlayAnim(enemyAnim.Die, loop: false, sadTimeScale);
            if (me == EnemyTheme.Boss)
            {
                // The Boss also turns on the first child of the skeleton's transform when dying.
                spineAnimator.transform.GetChild(0).gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(DieAnimDelay);
            audioSource.PlayOneShot(sfxEnemy.die, 1f);
        }
    }

    private void PlayAnim(string animName, bool loop = false, float timeScale = 1f)
    {
        if (spineAnimator != null)
        {
            // Track 0 replaces whatever is playing; timeScale applies to the whole skeleton, not
            // just this animation.
            spineAnimator.state.SetAnimation(0, animName, loop);
            spineAnimator.timeScale = timeScale;
        }
    }

    private string GetAnimName()
    {
        if (spineAnimator != null)
        {
            return spineAnimator.AnimationName;
        }
        return string.Empty;
    }
}
