/*
 * Runs one freed bird from release to its final pose. Release plays a sound and, 0.5 s later,
 * starts a Bezier flight whose target depends on the bird's type. Landing birds come down at a
 * random point inside a landing image, then alternate idle and walk inside bottom_left/top_right.
 * Fly-away birds leave toward an off-screen point and are destroyed, and attacking birds fly along
 * dragonPath and destroy themselves. Every state change goes through ChangeState, while
 * IGameplayAnim callbacks and Spine completion events decide which state comes next. A result that
 * arrives before landing is parked in nextState until the "Transition" animation finishes.
 */
using Welrinor;
using Spine.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BabyBirdController : MonoBehaviour, IGameplayAnim
{
    #region Variables

    public const float WIN_FLY_DELAY = 3f;

    /// <summary>
    /// Current state. Several checks compare it by enum order against Landed, so its value is only
    /// changed through ChangeState.
    /// </summary>
    [SerializeField] RescuedBirdState currentState = RescuedBirdState.InCage;
    /// <summary>
    /// State requested before landing and applied when "Transition" completes. Its start value,
    /// Release, ranks below Landed, so it is never applied on its own.
    /// </summary>
    RescuedBirdState nextState = RescuedBirdState.Release;
    /// <summary>
    /// State to return to when "Happy_Rescued" finishes.
    /// </summary>
    RescuedBirdState prevState = RescuedBirdState.InCage;

    [SerializeField] GameObject hitText;

    [SerializeField] FaceDirection flipStyle;
    [SerializeField] BabyBirdType babybirdType;

    public Image[] landingAreas;
    public Transform[] flyAwayBirdScreenOutPoint;

    public WelrinorAudioSource audioSource;

    [SerializeField] float moveSpeed = 0.5f;

    [SerializeField] SkeletonAnimation spineAnimation;
    Spine.AnimationState spineAnimationState;
    /// <summary>
    /// Local-space rectangle that walk targets are picked from.
    /// </summary>
    [SerializeField] Vector2 bottom_left, top_right;

    /// <summary>
    /// Margin kept from the left and right edges of the walk rectangle. At 0 it has no effect.
    /// </summary>
    float minimumWalkDistance = 0.0f;
    Vector3 newLocation;
    float idleDuration;

    float idleCounter;

    /// <summary>
    /// Set through IGameplayAnim.BirdLanded. Once true, Update stops moving the bird, and a
    /// finished "Transition" goes to GameEnd instead of wandering.
    /// </summary>
    bool finalBirdLanded;

    #region Attacking Bird Fly Var

    /// <summary>
    /// Ease curve for both legs of the attacking bird's flight.
    /// </summary>
    [SerializeField, Header("Attacking Bird Fly Var")] AnimationCurve flyCurve;
    /// <summary>
    /// Offset from the first dragon target that sets the extra Bezier control point for the
    /// attacking bird's first leg.
    /// </summary>
    [SerializeField] Vector3 manipulateVec;
    Vector3 attackingBirdPositionShift = new Vector3(-0.116f, -0.33f, 0f);

    #endregion

    /// <summary>
    /// When true, GetTarget returns a random corner of the landing image instead of an inner point.
    /// </summary>
    private static bool TEST_LANDING = false;

    #endregion

    #region Properties

    /// <summary>
    /// Scene path for attacking birds. Indexes 0, 1 and 2 are read by the three target methods.
    /// </summary>
    public Transform[] dragonPath
    {
        get
        {
            return WelrinorSingletonScene<LevelCharacterManager>.Instance.dragonPath;
        }
    }

    /// <summary>
    /// Rolled again on every read, so two reads in one flight can differ. Landing birds get 2.0 to
    /// 4.5 s rounded to two places, for example 3.14159 becomes 3.14. Fly-away birds get 2 s,
    /// attacking birds 1.2 to 1.5 s, and any other type 0.
    /// </summary>
    private float FlyDuration
    {
        get
        {
            return babybirdType == BabyBirdType.Landing_Bird ?
                (float)System.Math.Round(UnityEngine.Random.Range(2.0f, 4.5f), 2) :
                babybirdType == BabyBirdType.Fly_Away_Bird ?
                2.0f :
                babybirdType == BabyBirdType.Attacking_Bird ?
                getFlyingDuration() :

                0;
        }
    }

    private float getFlyingDuration()
    {
        return UnityEngine.Random.Range(1.2f, 1.5f);
    }

    #endregion

    private int birdIndex;

    string lastPlayedAnimation = string.Empty;

    /// <summary>
    /// Must run before Start, which needs spineAnimation and audioSource. The child is reparented
    /// keeping its local transform, and birdIndex is later used 1-based to pick a flying clip.
    /// </summary>
    public void InitializeForLevel(BabyBirdItem child, int birdIndex)
    {
        this.birdIndex = birdIndex;
        child.transform.SetParent(transform, false);

        spineAnimation = child.GetComponent<SkeletonAnimation>();
        flipStyle = child.faceFlyDirection;

        // A dragon level makes every bird an attacker, whatever the child's flyAwayBird flag says.
        if (GlobalData.IsDragonLevel(0))
        {
            babybirdType = BabyBirdType.Attacking_Bird;
        }
        else if (child.flyAwayBird)
        {
            babybirdType = BabyBirdType.Fly_Away_Bird;
        }
        else
        {
            babybirdType = BabyBirdType.Landing_Bird;
        }

        if (audioSource == null)
        {
            audioSource = gameObject.GetComponent<WelrinorAudioSource>();
        }
        audioSource.Check();

        child.gameObject.SetActive(true);
    }

    /// <summary>
    /// Subscribes to Spine completion first, so the "Transition" event at the end of the flight is
    /// caught, then starts the release.
    /// </summary>
    void Start()
    {
        SetAnimationState();
        ChangeState(RescuedBirdState.Release);
    }

    void Update()
    {
        if (babybirdType == BabyBirdType.Attacking_Bird) return;

        if (finalBirdLanded) return;

        if (currentState == RescuedBirdState.Walk)
        {
            // Steps toward newLocation at moveSpeed units per second. The direction is measured in
            // parent space.
            Vector3 direction = (newLocation - this.transform.localPosition).normalized;
            transform.Translate(direction * Time.deltaTime * moveSpeed, Space.Self);

            // Snaps to the target once within 0.01 so the bird stops cleanly, then switches to
            // idle.
            if (Vector3.Distance(newLocation, this.transform.localPosition) < 0.01f)
            {
                this.transform.localPosition = newLocation;
                ChangeState(RescuedBirdState.Idle);
            }
        }
        else if (currentState == RescuedBirdState.Idle)
        {
            // Counts up to the random idleDuration picked in OnIdle, then walks to a new spot and
            // resets the counter.
            idleCounter += Time.deltaTime;
            if (idleCounter > idleDuration)
            {
                ChangeState(RescuedBirdState.Walk);
                idleCounter = 0.0f;
            }
        }
    }

    /// <summary>
    /// Stops pending DelayCall coroutines so their callbacks don't run while the bird is disabled.
    /// </summary>
    void OnDisable()
    {
        spineAnimationState.Complete -= SpineAnimationState_Complete;
        StopAllCoroutines();
    }

    /// <summary>
    /// Declaration order matters: code tests "&lt; Landed", "&gt; Landed" and "nextState &gt;=
    /// currentState".
    /// </summary>
    private enum RescuedBirdState
    {
        None,
        InCage,
        Release,
        Flying,
        Landed,
        Attack,
        Idle,
        Walk,
        Happy,
        Continue,
        GameEnd,
    }


    #region IGameplayAnim Methods

    void IGameplayAnim.GameStarting()
    {

    }

    void IGameplayAnim.Throw()
    {

    }

    void IGameplayAnim.BirdLanded(bool final)
    {
        finalBirdLanded = final;
    }

    /// <summary>
    /// Before landing, the result is queued for the end of "Transition". After landing, it plays at
    /// once. Win below does the same.
    /// </summary>
    void IGameplayAnim.GameOver()
    {
        if (currentState < RescuedBirdState.Landed)
        {
            nextState = RescuedBirdState.GameEnd;
        }
        else
        {
            ChangeState(RescuedBirdState.GameEnd);
        }
    }



    void IGameplayAnim.Continue()
    {
        ((IGameplayAnim)this).Normal();
    }

    void IGameplayAnim.WinOver()
    {
    }

    /// <summary>
    /// Only acts once the bird is past Landed (Attack through GameEnd). It then picks Idle or Walk
    /// with a weighted random bool of weight 60.
    /// </summary>
    void IGameplayAnim.Normal()
    {
        if (currentState > RescuedBirdState.Landed)
        {
            ChangeState(WelrinorRandom.getRandomWeightageBool(60) ? RescuedBirdState.Idle : RescuedBirdState.Walk);
        }
    }

    void IGameplayAnim.Lose()
    {
        if (currentState < RescuedBirdState.Landed)
        {
            nextState = RescuedBirdState.Continue;
        }
        else
        {
            ChangeState(RescuedBirdState.Continue);
        }
    }

    void IGameplayAnim.Win()
    {
        if (currentState < RescuedBirdState.Landed)
        {
            nextState = RescuedBirdState.GameEnd;
        }
        else
        {
            ChangeState(RescuedBirdState.GameEnd);
        }
    }

    void IGameplayAnim.Aim()
    {

    }

    /// <summary>
    /// A rescue makes a bird that is already on the ground play its happy animation.
    /// </summary>
    void IGameplayAnim.Special(SpecialState specialState)
    {
        switch (specialState)
        {
            case SpecialState.BirdRescue:
                if (currentState > RescuedBirdState.Landed)
                {
                    ChangeState(RescuedBirdState.Happy);
                }
                break;
        }
    }

    #endregion

    #region State Methods

    /// <summary>
    /// Each handler runs before currentState is updated, so it still sees the old state. Idle and
    /// Walk are refused while in GameEnd: the method returns with currentState left at GameEnd,
    /// although prevState has already been overwritten.
    /// </summary>
    void ChangeState(RescuedBirdState newState)
    {
        prevState = currentState;

        switch (newState)
        {
            case RescuedBirdState.Release:
                OnReleaseFromCage();
                break;
            case RescuedBirdState.Flying:
                OnFlying();
                break;
            case RescuedBirdState.Landed:
                OnLanded();
                break;
            case RescuedBirdState.Idle:
                if (currentState == RescuedBirdState.GameEnd)
                {
                    return;
                }
                OnIdle();
                break;
            case RescuedBirdState.Walk:
                if (currentState == RescuedBirdState.GameEnd)
                {
                    return;
                }
                OnWalk();
                break;

            case RescuedBirdState.Attack:
                OnAttack();
                break;

            case RescuedBirdState.Happy:
                // Happy entered again from Happy stores Idle, so finishing the animation does not
                // re-enter Happy.
                prevState = currentState == newState ? RescuedBirdState.Idle : currentState;
                OnHappy();
                break;
            case RescuedBirdState.Continue:
                OnContinue();
                break;
            case RescuedBirdState.GameEnd:
                // Whether the level was cleared picks the "Win" or "Gameover" animation.
                OnGameEnd(WelrinorSingletonScene<GameplayController>.Instance.levelCleared);
                break;
        }
        currentState = newState;
    }

    void OnReleaseFromCage()
    {
        if (babybirdType == BabyBirdType.Landing_Bird)
        {
            // Only landing birds are registered with GameplayAnimReporter.
            WelrinorSingletonScene<GameplayAnimReporter>.Instance.Add(this);
        }


        audioSource.Play(WelrinorSingletonSafe<BaseManager>.Instance.sfxRescuable.release, audioSource.volume, false);

        DelayCall(0.5f, () => { ChangeState(RescuedBirdState.Flying); });
    }


    void OnFlying()
    {
        PlayAnim(babybirdType == BabyBirdType.Attacking_Bird ? AnimName.AttackingBirdAnimation.Flying : AnimName.BirdAnimation.Flying, true, 1f);

        // Attacking birds use the last flying clip, others use birdIndex − 1, so bird 1 plays clip
        // 0.
        int audioIndex = babybirdType == BabyBirdType.Attacking_Bird ? WelrinorSingletonSafe<BaseManager>.Instance.sfxRescuable.flying.Length - 1 : birdIndex - 1;

        if (WelrinorSingletonSafe<BaseManager>.Instance.sfxRescuable.flying.Length > 0)
        {
            audioSource.Play(WelrinorSingletonSafe<BaseManager>.Instance.sfxRescuable.flying[audioIndex], audioSource.volume, true);
        }

        Vector2 _destination = GetTarget();

        Vector2 _semiDestination = Vector2.zero;

        float flyTime;
        if (babybirdType == BabyBirdType.Landing_Bird)
        {
            // Landing birds get a control offset of left, up or none, scaled by 1 to 3.
            _semiDestination = WelrinorRandom.pickRandom<Vector2>(Vector2.left, Vector2.up, Vector2.zero) * UnityEngine.Random.Range(1.0f, 3.0f);
        }
        else if (babybirdType == BabyBirdType.Fly_Away_Bird)
        {
            // Fly-away offset points down and away from the target side. For a target to the right
            // it becomes (−1, −1) times 1 to 5.
            _semiDestination = (Vector2.down + (_destination.x > transform.position.x ? Vector2.left : Vector2.right)) * UnityEngine.Random.Range(1.0f, 5.0f);
        }
        else if (babybirdType == BabyBirdType.Attacking_Bird)
        {
            _semiDestination = WelrinorRandom.pickRandom<Vector2>(Vector2.left, Vector2.zero) * UnityEngine.Random.Range(2.0f, 4.0f);
        }


        if (babybirdType != BabyBirdType.Attacking_Bird)
        {


            System.Action _callback = () =>
            {
                ChangeState(RescuedBirdState.Landed);
            };

            // On arrival the bird enters Landed. FlyMe returns delay plus duration.
            flyTime = FlyMe(_destination,
                FlyDuration,
                0,
                _semiDestination,
                LeanTweenType.easeInBack,
                null,
                _callback
                );


            // Starts "Transition" 0.16 s before touching down, for example at 2.98 s for a 3.14 s
            // flight. Its completion then picks the next state.
            DelayCall(flyTime - 0.16f, () =>
            {
                PlayAnim("Transition", false, 1f);
            });

        }
        else
        {


            // Reads FlyDuration separately from the flight below, so the ratio to the real flight
            // time varies.
            DelayCall(0.75f * FlyDuration, () =>
            {
                PlayAnim(AnimName.AttackingBirdAnimation.Transition, false, 1f);
            });

            flyTime = FlyMe(
                GetTarget(),
                FlyDuration,
                0,
                manipulateVec,
                LeanTweenType.animationCurve,
                flyCurve,
                () =>
                {
                    // 0.05 s after reaching dragonPath[0], it plays the landed sound, reports the
                    // landing, starts the attack, then flies on to dragonPath[1] and is destroyed
                    // 0.55 s after arriving.
                    DelayCall(0.05f, () =>

                    {
                        // Callback when Bird is at destination
                        audioSource.Play(WelrinorSingletonSafe<BaseManager>.Instance.sfxRescuable.landed, 0.5f, false);

                        WelrinorSingletonScene<GameplayAnimReporter>.Instance.BirdLanded();

                        PlayAnim(AnimName.AttackingBirdAnimation.Attack, false, 1f);

                        // this describes the 3rd phase of the dragon attack stage
                        FlyMe(
                                            GetSecondTarget(),
                                            FlyDuration,
                                            0,
                                            new Vector3(0, 2, 0),
                                            LeanTweenType.animationCurve,
                                            flyCurve,
                                            () =>
                                            {
                                                Destroy(gameObject, 0.55f); // - explosive nature means very brief display
                                            });
                    });
                });
        }

        // Fly-away birds report their landing as soon as the flight starts, not when it ends.
        if (babybirdType == BabyBirdType.Fly_Away_Bird)
        {
            WelrinorSingletonScene<GameplayAnimReporter>.Instance.BirdLanded();
        }
    }


    void OnLanded()
    {
        if (babybirdType == BabyBirdType.Landing_Bird)
        {
            // Copies y into z, as walk targets do, so depth follows height.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.y);

            DelayCall(0.2f, () =>
            {
                audioSource.Play(WelrinorSingletonSafe<BaseManager>.Instance.sfxRescuable.landed, 0.5f, false);
            });

            WelrinorSingletonScene<GameplayAnimReporter>.Instance.BirdLanded();
        }
        else if (babybirdType == BabyBirdType.Fly_Away_Bird)
        {
            // Removed one second after reaching the off-screen point.
            Destroy(gameObject, 1);
        }
        else if (babybirdType == BabyBirdType.Attacking_Bird)
        {
            WelrinorSingletonScene<GameplayAnimReporter>.Instance.BirdLanded();
        }
    }

    void OnAttack()
    {
    }

    void OnIdle()
    {
        string anim = WelrinorRandom.pickRandom<string>(AnimName.BirdAnimation.Idle);

        PlayAnim(anim, true, 1.0f);
        // Idle lasts 2 to 6 s before Update switches to walking.
        idleDuration = UnityEngine.Random.Range(2.0f, 6.0f);
    }

    void OnWalk()
    {
        if (babybirdType == BabyBirdType.Attacking_Bird) return;

        // With bottom_left.x −2, top_right.x 2 and a margin of 0.5, x is first drawn from
        // −1.5..1.5, then shifted by +0.5 to −1..2.
        newLocation = new Vector3(Random.Range(bottom_left.x + minimumWalkDistance, top_right.x - minimumWalkDistance), Random.Range(bottom_left.y, top_right.y), 0);
        newLocation.x += minimumWalkDistance;

        newLocation.z = newLocation.y;

        // Faces the bird toward the walk target before the walk animation starts.
        FlipForTarget(new Vector2(newLocation.x, newLocation.y));

        PlayAnim(AnimName.BirdAnimation.Walk, true, 1.0f);
    }



    void OnHappy()
    {
        PlayAnim("Happy_Rescued", false, 1f);
    }

    void OnContinue()
    {
        PlayAnim("Continue", true, 1);
    }

    void OnGameEnd(bool win)
    {
        // Queued after the current animation with a 1 to 2 s delay, then loops.
        AddAnim(win ? "Win" : "Gameover", true, 1f, Random.Range(1f, 2f));
    }



    IEnumerator OnAttackingBirdLanded()
    {
        yield return new WaitForSeconds(0.75f);

        //complete; its time for BOOM
        yield return null;
    }

    /// <summary>
    /// Makes one full turn over the given time. The % 360 keeps angles in range, for example
    /// starting at 90 gives 270 halfway through.
    /// </summary>
    IEnumerator Rotate(float duration)
    {
        float startRotation = transform.eulerAngles.z;
        float endRotation = startRotation + 360.0f;
        float t = 0.0f;
        while (t < duration)
        {
            t += Time.deltaTime;
            float zRotation = Mathf.Lerp(startRotation, endRotation, t / duration) % 360.0f;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, zRotation);
            yield return null;
        }
    }

    void FlipForTarget(Vector2 targetPosition)
    {
        if (babybirdType == BabyBirdType.Attacking_Bird) return;

        // X scale is 1 when the target lies left of the bird, −1 otherwise. Attacking birds are
        // never flipped.
        transform.localScale = new Vector3(this.transform.localPosition.x > targetPosition.x ? 1 : -1, 1, 1);

    }

    void Flip(float finalY)
    {
        // A zero-length tween, so the Y rotation applies at once.
        LeanTween.rotateY(this.gameObject, finalY, 0);
    }

    #endregion

    #region Bird fly methods

    /// <summary>
    /// Method to get suitable target for the bird to fly to
    /// </summary>
    /// <returns>target</returns>
    Vector2 GetTarget()
    {
        if (babybirdType == BabyBirdType.Attacking_Bird) return dragonPath[0].position;

        if (babybirdType == BabyBirdType.Fly_Away_Bird) return WelrinorRandom.pickRandom<Transform>(flyAwayBirdScreenOutPoint).position;

        Vector3[] fourCornersArray = new Vector3[4];
        // Unity returns world corners in the order bottom-left, top-left, top-right, bottom-right.
        // So [0] to [2] spans the width and [0] to [1] spans the height.
        RectTransform imageRectTransform = WelrinorRandom.pickRandom<Image>(landingAreas).GetComponent<RectTransform>();
        imageRectTransform.GetWorldCorners(fourCornersArray);

        if (TEST_LANDING)
        {
            Debug.LogError("-- TEST LANDING bird at corner");
            return Welrinor.WelrinorRandom.pickRandom<Vector3>(fourCornersArray);
        }

        // build target, either way
        float xPos = UnityEngine.Random.Range(fourCornersArray[0].x, fourCornersArray[2].x);
        float yPos = UnityEngine.Random.Range(fourCornersArray[0].y, fourCornersArray[1].y);
        return new Vector2(xPos, yPos);
    }

    /// <summary>
    /// Method to get suitable target for the bird to fly to
    /// </summary>
    /// <returns>target</returns>
    Vector2 GetSecondTarget()
    {
        // Attacking birds get the second path point. Any other type logs an error and falls back
        // to GetTarget.
        if (babybirdType == BabyBirdType.Attacking_Bird) return dragonPath[1].position;

        WelrinorLog.Error("2nd target does not exist");
        return GetTarget();
    }

    Vector2 GetThirdTarget()
    {
        // Third path point, shifted by (0.5, 0.5). Other types fall back the same way.
        if (babybirdType == BabyBirdType.Attacking_Bird) return dragonPath[2].position + new Vector3(0.5f, 0.5f);

        WelrinorLog.Error("2nd target does not exist");
        return GetTarget();
    }

    #endregion

    #region LeanTween Fly Methods

    float FlyMe(Vector2 destination, float flyTime, float delay, Vector2 manipulate, LeanTweenType leanTweenType = LeanTweenType.linear, AnimationCurve curve = null, System.Action onComplete = null)
    {
        // destination is in world space, FlipForTarget compares in the parent's space.
        FlipForTarget(destination + (Vector2)(transform.localPosition - transform.position));

        // Four-point Bezier from the current position to the destination. The inner points sit at
        // destination and destination + manipulate, so manipulate bends the path near its end.
        LTBezierPath path = new LTBezierPath(new Vector3[] { transform.position, destination, destination + manipulate, destination });
        // The overshoot amount applies to back-style eases such as easeInBack.
        var tween = LeanTween.move(gameObject, path, flyTime).setDelay(delay).setOvershoot(0.3f).setOnComplete(onComplete);

        // The custom curve is used only if one is supplied. Otherwise the named ease type is
        // passed straight through.
        if (leanTweenType == LeanTweenType.animationCurve && curve != null)
        {
            tween.setEase(curve);
        }
        else
        {
            tween.setEase(leanTweenType);
        }

        return (delay + flyTime);
    }
    #endregion

    #region Animation Methods

    /// <summary>
    /// Removes the handler before adding it, so repeated calls never subscribe it twice.
    /// </summary>
    void SetAnimationState()
    {
        spineAnimationState = spineAnimation.AnimationState;

        if (spineAnimationState == null) return;

        spineAnimationState.Complete -= SpineAnimationState_Complete;
        spineAnimationState.Complete += SpineAnimationState_Complete;
    }

    /// <summary>
    /// Sets up the animation state on first use. Records the name, because the completion handler
    /// ignores any other animation. TimeScale applies to the whole animation state.
    /// </summary>
    void PlayAnim(string animName, bool loop = false, float timeScale = 1.0f)
    {
        if (spineAnimationState == null)
        {
            SetAnimationState();
        }

        if (spineAnimationState != null && AnimCtrl.IsValidAnimation(spineAnimation, animName))
        {
            lastPlayedAnimation = animName;
            spineAnimationState.SetAnimation(0, animName, loop);
            spineAnimationState.TimeScale = timeScale;
        }
        else
        {
            Debug.LogError(string.Format("Either Animation name {0} is not valid or spineAnimationState is null", animName));
        }
    }

    /// <summary>
    /// Does not update lastPlayedAnimation, so completions of queued animations never trigger a
    /// state change.
    /// </summary>
    void AddAnim(string animName, bool loop = false, float timeScale = 1.0f, float delay = 0)
    {
        if (spineAnimationState != null && AnimCtrl.IsValidAnimation(spineAnimation, animName))
        {
            spineAnimationState.AddAnimation(0, animName, loop, delay);
            spineAnimationState.TimeScale = timeScale;
        }
        else
        {
            Debug.LogError(string.Format("Either Animation name {0} is not valid or spineAnimationState is null", animName));
        }
    }

    void SpineAnimationState_Complete(Spine.TrackEntry trackEntry)
    {
        if (babybirdType == BabyBirdType.Attacking_Bird) return;


        // Ignores completions of animations that were already replaced by a newer PlayAnim.
        if (trackEntry.animation.name != lastPlayedAnimation) return;

        if (trackEntry.animation.name == "Transition")
        {
            // A queued GameEnd (10) or Continue (9) is at least Landed (4) and runs. None or
            // Release ranks lower, so the bird wanders, or ends if this was the final landing.
            if (nextState >= currentState)
            {
                ChangeState(nextState);
            }
            else if (!finalBirdLanded)
            {
                ChangeState(WelrinorRandom.getRandomWeightageBool(60) ? RescuedBirdState.Idle : RescuedBirdState.Walk);
            }
            else
            {
                ChangeState(RescuedBirdState.GameEnd);
            }
            // Cleared so a later "Transition" does not apply the same request again.
            nextState = RescuedBirdState.None;
        }
        else if (trackEntry.animation.name == "Happy_Rescued")
        {
            // Returns to the state before Happy, which is Idle if Happy was entered again.
            ChangeState(prevState);
        }
    }

    #endregion


    #region DELAYERS
    /// <summary>
    /// Runs the callback after the given seconds on a coroutine of this component. OnDisable
    /// cancels it.
    /// </summary>
    void DelayCall(float delay, System.Action callback)
    {
        StartCoroutine(_DelayCall(delay, callback));
    }

    IEnumerator _DelayCall(float delay, System.Action callback)
    {
        yield return new WaitForSeconds(delay);
        callback();
    }
    #endregion
}
