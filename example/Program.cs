// The host's part: builds the gameplay scene's objects with their serialized fields as the scene
// file would, runs the frame loop for some seconds of game time and prints what the bird does.
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Welrinor;

/// <summary>
/// All setup happens before the frame loop, and the bird is the last object built and switched on.
/// </summary>
public static class Program
{
    /// <summary>
    /// Names given to the bird's skeleton. They cover BirdAnimation's Flying, Idle, Idle_2 and Walk
    /// but none of the Attack_ names, so AnimCtrl.IsValidAnimation returns false for those on this
    /// skeleton.
    /// </summary>
    static readonly string[] birdAnimations = { "Flying", "Idle", "Idle_2", "Walk", "Transition", "Happy_Rescued", "Continue", "Win", "Gameover" };
    /// <summary>
    /// Matches EnemyAnimationName's default names one for one, so each default name is found on the
    /// boss skeleton.
    /// </summary>
    static readonly string[] enemyAnimations = { "Idle", "Aim", "Continue", "Bubble_Miss", "Bubble_Hit", "Happy", "Entry", "Hit", "Die" };

    public static int Main()
    {
        // With a fixed seed, UnityEngine.Random draws come out the same on every run, so the
        // printout repeats.
        Random.InitState(7);
        // One 4×4 sprite with a centred pivot serves as both the warning icon and the landing
        // area's image.
        Sprite placeholder = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));

        GameObject level = new GameObject("Gameplay");
        level.AddComponent<GameplayController>();
        // LandingLog hears BirdLanded through the reporter, and Add ignores a listener that is
        // already in its list.
        level.AddComponent<GameplayAnimReporter>().Add(new LandingLog());
        level.AddComponent<SpriteLoader>().others.warningIcon = placeholder;
        BaseManager sounds = level.AddComponent<BaseManager>();
        // The clip names are what the sound column prints, and each clip is one second long.
        sounds.sfxRescuable.release = Clip("release");
        sounds.sfxRescuable.landed = Clip("landed");
        sounds.sfxRescuable.flying = new[] { Clip("flying") };
        sounds.sfxBoss = new BaseManager.CharEnemy { entry = Clip("entry"), Mock = Clip("mock"), happy = Clip("happy"), hit = Clip("hit"), die = Clip("die") };
        level.AddComponent<LevelCharacterManager>().dragonPath = new[] { Point("DragonMouth", 0f, 5f), Point("DragonTail", 3f, 8f) };

        GameObject enemy = new GameObject("Boss");
        Resources.Add("Enemies/Boss", enemy);
        enemy.AddComponent<WelrinorAudioSource>();
        DragonItem dragon = enemy.AddComponent<DragonItem>();
        dragon.spineAnimator = Skeleton(Child(enemy, "Spine", true), enemyAnimations);
        Child(dragon.spineAnimator.gameObject, "DeathGlow", false);
        dragon.endPosition = new Vector3(0f, 5f, 0f);

        GameObject area = new GameObject("LandingArea");
        // A 4×1 rect centred at (0, -3) spans x -2..2 and y -3.5..-2.5, the same box that
        // bottom_left and top_right give below.
        area.AddComponent<RectTransform>().sizeDelta = new Vector2(4f, 1f);
        area.transform.position = new Vector3(0f, -3f, 0f);
        area.AddComponent<Image>().sprite = placeholder;

        GameObject bird = new GameObject("Bird");
        // The bird stays inactive while it is configured, so its components get Awake and OnEnable
        // only at SetActive(true), once every field and InitializeForLevel are in place.
        bird.SetActive(false);
        bird.transform.position = new Vector3(2f, 3f, 0f);
        BabyBirdController controller = bird.AddComponent<BabyBirdController>();
        bird.AddComponent<WelrinorAudioSource>();
        controller.landingAreas = new[] { area.GetComponent<Image>() };
        controller.flyAwayBirdScreenOutPoint = new[] { Point("ScreenOut", 8f, 6f) };
        // These private fields are written through Set, so each name must match the controller's
        // field exactly.
        Set(controller, "bottom_left", new Vector2(-2f, -3.5f));
        Set(controller, "top_right", new Vector2(2f, -2.5f));
        Set(controller, "flyCurve", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
        Set(controller, "manipulateVec", new Vector3(0f, 2f, 0f));
        GameObject birdSpine = new GameObject("BirdSpine");
        // The bird's skeleton lives on its own object, not as a child of Bird, and is handed over
        // through its BabyBirdItem.
        Skeleton(birdSpine, birdAnimations);
        controller.InitializeForLevel(birdSpine.AddComponent<BabyBirdItem>(), 1);
        bird.SetActive(true);

        SkeletonAnimation skeleton = birdSpine.GetComponent<SkeletonAnimation>();
        // This AudioSource was added to the bird by WelrinorAudioSource's RequireComponent.
        AudioSource audio = bird.GetComponent<AudioSource>();
        string last = null;
        Vector3 shown = bird.transform.position;
        // 720 frames of 1/60 s each make 12 seconds of game time.
        for (int frame = 1; frame <= 60 * 12; frame++)
        {
            Host.Step(1f / 60f);
            // What changed: the animation or sound, or (twice a second) the place.
            string now = "animation " + (skeleton.AnimationName ?? "-") + ", sound " + (audio.clip == null ? "-" : audio.clip.name);
            Vector3 p = bird.transform.position;
            // shown holds the last printed place, so a bird at rest adds no place lines. A change
            // of animation or sound prints at once.
            if (now != last || (frame % 30 == 0 && p != shown))
            {
                // Prints the time, then x and y, each with two decimals and padded to widths 6, 5
                // and 5.
                System.Console.WriteLine(string.Format("{0,6:0.00}s  bird at ({1,5:0.00}, {2,5:0.00})  {3}", Time.time, p.x, p.y, now));
                shown = p;
            }
            // last is updated every frame, printed or not, so each change prints only once.
            last = now;
        }
        return 0;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name, length = 1f };
    }

    static Transform Point(string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        return go.transform;
    }

    /// <summary>
    /// With worldPositionStays false, the child keeps a local position of zero under its parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Adds each name to the skeleton data's list as a Spine animation lasting 1 s, or 0.4 s for
    /// Transition.
    /// </summary>
    static SkeletonAnimation Skeleton(GameObject go, string[] animations)
    {
        SkeletonAnimation skeleton = go.AddComponent<SkeletonAnimation>();
        foreach (string name in animations)
            skeleton.Skeleton.Data.Animations.Add(new Spine.Animation(name, name == "Transition" ? 0.4f : 1f));
        return skeleton;
    }

    /// <summary>
    /// Writes a private instance field by reflection. A wrong name makes GetField return null, and
    /// SetValue then throws NullReferenceException.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// The host's ear on the reporter: prints each landing it hands on.
    /// </summary>
    class LandingLog : IGameplayAnim
    {
        /// <summary>
        /// Only BirdLanded prints, and every other event is taken and ignored.
        /// </summary>
        public void BirdLanded(bool final) { Debug.Log("reporter: a bird landed" + (final ? " (the final one)" : "")); }
        public void GameStarting() { }
        public void Throw() { }
        public void GameOver() { }
        public void Continue() { }
        public void WinOver() { }
        public void Normal() { }
        public void Lose() { }
        public void Win() { }
        public void Aim() { }
        public void Special(SpecialState specialState) { }
    }
}
