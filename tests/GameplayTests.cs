/*
 * Tests the gameplay scene by driving baby birds, the boss dragon, level shuffling and touch
 * blocking through simulated time, and asserts on Spine animation names and positions. xUnit
 * creates a new instance for each test, so each test gets its own controller, reporter and sound
 * manager. The reporter's only listener is an Ear proxy that records the flag of each BirdLanded
 * call, so the order and finality of landings can be checked. Bird and WalkingBird build birds
 * with fixed landing bounds and a skeleton holding every animation a bird may play, and Anim reads
 * which one is current.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Welrinor;
using Xunit;

/// <summary>
/// The gameplay scene as the game wires it: controller, reporter, sounds, dragon path, birds.
/// </summary>
public class GameplayTests : HostTest
{
    /// <summary>
    /// One frame at 60 frames per second, used for frame-by-frame stepping.
    /// </summary>
    const float Frame = 1f / 60f;
    readonly Ear ear;
    readonly GameplayController game;
    readonly GameplayAnimReporter reporter;
    /// <summary>
    /// The attacking bird flies to the first point, (0, 5), and later leaves past the second, (3,
    /// 8).
    /// </summary>
    readonly Transform[] dragonPath = { Point(0, 5), Point(3, 8) };

    public GameplayTests()
    {
        // Level 1 produces landing birds; the attacking test sets level 20 before building its
        // bird.
        GlobalData.currentLevel = 1;
        GameObject level = new GameObject("Gameplay");
        game = level.AddComponent<GameplayController>();
        reporter = level.AddComponent<GameplayAnimReporter>();
        // DispatchProxy.Create returns an object that derives from Ear and implements
        // IGameplayAnim, so the same instance can be registered and then cast back to read its
        // landings.
        IGameplayAnim listener = DispatchProxy.Create<IGameplayAnim, Ear>();
        reporter.Add(listener);
        ear = (Ear)listener;
        level.AddComponent<LevelCharacterManager>().dragonPath = dragonPath;
        BaseManager sounds = level.AddComponent<BaseManager>();
        // The release clip is named so the test can tell it apart from the single flying clip.
        sounds.sfxRescuable.release = new AudioClip { name = "release" };
        sounds.sfxRescuable.flying = new[] { new AudioClip() };
    }

    [Fact]
    public void LandingBirdIsReleasedFliesLandsIdlesAndWalksInBoundsThenReactsToRescueLoseAndWin()
    {
        BabyBirdController bird = Bird();
        // At 0.4 s the release sound is playing but no animation has started. Flying begins by 0.6
        // s.
        Host.Run(0.4f);
        Assert.Equal("release", bird.GetComponent<AudioSource>().clip.name);
        Assert.Null(Anim(bird));
        Host.Run(0.2f);
        Assert.Equal("Flying", Anim(bird));
        // After 5 more seconds the bird has landed and reported one landing that is not final.
        Host.Run(5f);
        Assert.Equal(new[] { false }, ear.landings);
        HashSet<string> seen = new HashSet<string>();
        // Over 20 s of frames the bird only idles or walks, and it stays inside its bounds of (-2,
        // -3.5) to (2, -2.5), allowing 0.01 for float drift.
        for (int i = 0; i < 60 * 20; i++)
        {
            Host.Step(Frame);
            seen.Add(Anim(bird));
            Assert.InRange(bird.transform.localPosition.x, -2.01f, 2.01f);
            Assert.InRange(bird.transform.localPosition.y, -3.51f, -2.49f);
        }
        Assert.Subset(new HashSet<string> { "Idle", "Idle_2", "Walk" }, seen);
        Assert.Contains("Walk", seen);
        // A rescue plays Happy_Rescued, and 1.1 s later the bird is back in one of the ground
        // animations it used before.
        reporter.SpecialAnim(SpecialState.BirdRescue);
        Assert.Equal("Happy_Rescued", Anim(bird));
        Host.Run(1.1f);
        Assert.Contains(Anim(bird), seen);
        ((IGameplayAnim)bird).Lose();
        Assert.Equal("Continue", Anim(bird));
        // Win plays only after a delay of under 3.1 s, and only once levelCleared is set.
        game.levelCleared = true;
        ((IGameplayAnim)bird).Win();
        Host.Run(3.1f);
        Assert.Equal("Win", Anim(bird));
    }

    [Fact]
    public void FlyAwayBirdReportsLandingAtTakeOffReachesItsScreenOutPointAndIsRemoved()
    {
        BabyBirdController bird = Bird(flyAway: true);
        // A fly-away bird reports its landing as it takes off, with the flag false.
        Host.Run(0.6f);
        Assert.Equal("Flying", Anim(bird));
        Assert.Equal(new[] { false }, ear.landings);
        // After 2.55 s in total the bird sits exactly on its screen-out point (8, 6, 0). It is
        // still alive 0.9 s later and is destroyed within another 0.2 s.
        Host.Run(1.95f);
        Assert.True(bird.transform.position == new Vector3(8, 6, 0));
        Host.Run(0.9f);
        Assert.True(bird != null);
        Host.Run(0.2f);
        Assert.True(bird == null);
    }

    [Fact]
    public void AttackingBirdOnADragonLevelFliesToTheDragonReportsLandingAttacksAndIsRemovedPastIt()
    {
        GlobalData.currentLevel = 20;
        BabyBirdController bird = Bird();
        HashSet<string> seen = new HashSet<string>();
        // The bird is stepped frame by frame until its first landing, for at most 150 frames or
        // 2.5 s, and each animation it shows is collected.
        for (int i = 0; i < 150 && ear.landings.Count == 0; i++)
        {
            Host.Step(Frame);
            seen.Add(Anim(bird));
        }
        Assert.Contains("Attack_Flying", seen);
        Assert.Contains("Attack_Transition", seen);
        Assert.Equal(new[] { false }, ear.landings);
        // The bird lands exactly on the first path point and attacks. By 1.6 s later it is on the
        // second point, and it is destroyed within 0.5 s after that.
        Assert.True(bird.transform.position == dragonPath[0].position);
        Assert.Equal("Attack", Anim(bird));
        Host.Run(1.6f);
        Assert.True(bird.transform.position == dragonPath[1].position);
        Host.Run(0.5f);
        Assert.True(bird == null);
    }

    [Fact]
    public void SpawnedBossEntersReactsToEventsIsHitByLandingsDiesOnTheFinalOneAndIsFreed()
    {
        GameObject prefab = new GameObject("Boss");
        Resources.Add("Enemies/Boss", prefab);
        prefab.AddComponent<WelrinorAudioSource>();
        DragonItem original = prefab.AddComponent<DragonItem>();
        GameObject spine = new GameObject("Spine");
        spine.transform.SetParent(prefab.transform, false);
        // The Spine child gets every animation the dragon may play. An inactive glow object is
        // added as the skeleton's first child.
        original.spineAnimator = Skeleton(spine, "Entry", "Idle", "Aim", "Continue", "Happy", "Bubble_Hit", "Bubble_Miss", "Hit", "Die");
        Inactive("DeathGlow").transform.SetParent(spine.transform, false);
        original.startPosition = new Vector3(0, 9, 0);
        original.endPosition = new Vector3(0, 5, 0);
        DragonItemSpawner spawner = new GameObject("Spawner").AddComponent<DragonItemSpawner>();
        spawner.me = EnemyTheme.Boss;

        // A second Spawn returns the same instance, parented under the spawner.
        DragonItem dragon = spawner.Spawn();
        Assert.Same(dragon, spawner.Spawn());
        Assert.Same(spawner.transform, dragon.transform.parent);
        Host.Step(Frame);
        SkeletonAnimation skeleton = dragon.spineAnimator;
        Assert.Equal("Entry", skeleton.AnimationName);
        IGameplayAnim enemy = dragon;
        reporter.Add(enemy);
        // The dragon is still at its start position 1.4 s after GameStarting. By 3.5 s it has
        // reached its end position and plays Idle.
        enemy.GameStarting();
        Host.Run(1.4f);
        Assert.True(dragon.transform.localPosition == original.startPosition);
        Host.Run(2.1f);
        Assert.True(dragon.transform.localPosition == original.endPosition);
        Assert.Equal("Idle", skeleton.AnimationName);
        // Each reporter event switches the animation at once: Lose shows Happy, Normal returns to
        // Idle, and the bubble results map to their own animations.
        foreach ((System.Action happen, string animation) in new (System.Action, string)[] { (enemy.Aim, "Aim"),
            (enemy.Continue, "Continue"), (enemy.Lose, "Happy"), (enemy.Normal, "Idle"),
            (() => enemy.Special(SpecialState.BubbleHit), "Bubble_Hit"), (() => enemy.Special(SpecialState.BubbleMiss), "Bubble_Miss") })
        {
            happen();
            Assert.Equal(animation, skeleton.AnimationName);
        }
        // With the level not yet cleared, a landing plays Hit within 0.5 s and returns to Idle
        // within another 1.1 s.
        reporter.BirdLanded();
        Host.Run(0.5f);
        Assert.Equal("Hit", skeleton.AnimationName);
        Host.Run(1.1f);
        Assert.Equal("Idle", skeleton.AnimationName);
        // Once the level is cleared, a landing plays Die within 1.2 s, sets the controller's death
        // flag and shows the glow child.
        game.levelCleared = true;
        reporter.BirdLanded();
        Host.Run(1.2f);
        Assert.Equal("Die", skeleton.AnimationName);
        Assert.True(game.isBossDeathAnimationStart);
        Assert.True(skeleton.transform.GetChild(0).gameObject.activeSelf);
        // After Free, the dragon is destroyed within one frame.
        spawner.Free();
        Host.Step(Frame);
        Assert.True(dragon == null);
    }

    [Fact]
    public void OnlyCoinBoosterAndTimeBubblesAreBonusBubbles()
    {
        // Ids 11 to 13 are bonus bubbles, and the neighbouring ids checked are not.
        Assert.All(new[] { 11, 12, 13 }, id => Assert.True(BubbleSpecialIds.IsBonusBubble(id)));
        Assert.All(new[] { 1, 5, 10, 14 }, id => Assert.False(BubbleSpecialIds.IsBonusBubble(id)));
    }

    [Fact]
    public void LevelShuffleDryRunWritesNothingAndRealRunShufflesEachBatchButDoubleBossLevels()
    {
        // A fresh temporary folder stands in for dataPath so that the shuffle can rewrite files
        // without affecting anything else.
        Application.dataPath = Path.Combine(Path.GetTempPath(), "shuffle-" + System.Guid.NewGuid());
        string folder = Application.dataPath + "/Bubble Shooter Original/Resources/MapData/";
        Directory.CreateDirectory(folder + "Levels");
        string config = folder + "GameLevelsConfig.csv";
        List<string> lines = new List<string> { "level,moves" };
        for (int level = 1; level <= 1900; level++)
        {
            lines.Add(level + ",moves" + level);
            File.WriteAllText(folder + "Levels/config_level_data_" + level + ".txt", level.ToString());
        }
        File.WriteAllLines(config, lines);
        string[] Levels()
        {
            // The array is indexed by level number, and slot 0 stays unused.
            string[] texts = new string[1901];
            for (int level = 1; level <= 1900; level++)
                texts[level] = File.ReadAllText(folder + "Levels/config_level_data_" + level + ".txt");
            return texts;
        }
        string[] before = Levels();

        // A dry run leaves every level file and the config unchanged.
        Shuffle(true);
        Assert.Equal(before, Levels());
        Assert.Equal(lines, File.ReadAllLines(config));

        Shuffle(false);
        string[] after = Levels(), shuffled = File.ReadAllLines(config);
        // Batches run 51 to 100, 101 to 150, and so on up to 1851 to 1900. Within each batch the
        // contents form a permutation of that batch's own levels, with 50 distinct donors and not
        // the identity.
        for (int start = 51; start < 1900; start += 50)
        {
            HashSet<int> donors = new HashSet<int>();
            for (int level = start; level < start + 50; level++)
            {
                Assert.InRange(int.Parse(after[level]), start, start + 49);
                donors.Add(int.Parse(after[level]));
                // Each config line keeps its level number but takes the moves column of the level
                // whose data it received.
                Assert.Equal(level + ",moves" + after[level], shuffled[level]);
            }
            Assert.Equal(50, donors.Count);
            Assert.NotEqual(before[start..(start + 50)], after[start..(start + 50)]);
        }
        // Levels 1 and 50 are outside the shuffled range. Levels 100, 200 and 300 each keep their
        // own content even though their batches are permuted.
        foreach (int level in new[] { 1, 50, 100, 200, 300 })
            Assert.Equal(before[level], after[level]);
        Directory.Delete(Application.dataPath, true);
    }

    [Fact]
    public void DisableGameTouchKeepsGameTouchOffWhileEnabledAndRestoresItWhenDisabled()
    {
        DisableGameTouch blocker = new GameObject("Blocker").AddComponent<DisableGameTouch>();
        // The blocker turns game touch off within a frame and turns it off again a frame after it
        // is switched back on.
        Host.Step(Frame);
        Assert.False(game.IsGameTouchActive);
        game.IsGameTouchActive = true;
        Host.Step(Frame);
        Assert.False(game.IsGameTouchActive);
        // Disabling the blocker restores touch at once, without stepping a frame.
        blocker.enabled = false;
        Assert.True(game.IsGameTouchActive);
    }

    [Fact]
    public void ResultsArrivingMidFlightWaitForTheLandingWhileRescueAndNormalAreIgnored()
    {
        BabyBirdController losing = Bird(), ending = Bird();
        // Both birds are still in flight after 1 s. A rescue and Normal leave them showing Flying.
        Host.Run(1f);
        ((IGameplayAnim)losing).Lose();
        ((IGameplayAnim)ending).GameOver();
        ((IGameplayAnim)ending).Normal();
        reporter.SpecialAnim(SpecialState.BirdRescue);
        Assert.Equal("Flying", Anim(losing));
        Assert.Equal("Flying", Anim(ending));
        // Both birds land by 5.6 s with non-final landings, and the losing bird then shows
        // Continue at once.
        Host.Run(4.6f);
        Assert.Equal(new[] { false, false }, ear.landings);
        Assert.Equal("Continue", Anim(losing));
        // The GameOver received in flight still takes effect 1.8 s later, so the Normal that
        // followed it did not cancel it.
        Host.Run(1.8f);
        Assert.Equal("Gameover", Anim(ending));
    }

    [Fact]
    public void HappyReturnsToTheStateBeforeItOrToIdleWhenRepeatedAndContinueReturnsToTheGround()
    {
        BabyBirdController bird = WalkingBird();
        // After a single rescue, the bird returns to Walk, the state it was in before Happy.
        reporter.SpecialAnim(SpecialState.BirdRescue);
        Host.Run(1.1f);
        Assert.Equal("Walk", Anim(bird));
        // With two rescues in a row, the state before the second is Happy itself, so the bird
        // falls back to an Idle variant.
        reporter.SpecialAnim(SpecialState.BirdRescue);
        reporter.SpecialAnim(SpecialState.BirdRescue);
        Host.Run(1.1f);
        Assert.StartsWith("Idle", Anim(bird));
        ((IGameplayAnim)bird).Lose();
        ((IGameplayAnim)bird).Continue();
        Assert.Contains(Anim(bird), new[] { "Idle", "Idle_2", "Walk" });
    }

    [Fact]
    public void OnceTheLevelIsClearedALandingIsFinalLandedBirdsStopAndTheLastOneEndsWithWin()
    {
        BabyBirdController landed = WalkingBird();
        // After the level is cleared, the reporter's landing is final, and the walking bird
        // freezes where it stands.
        game.levelCleared = true;
        reporter.BirdLanded();
        Vector3 stopped = landed.transform.position;
        BabyBirdController last = Bird();
        Host.Run(7.1f);
        Assert.True(landed.transform.position == stopped);
        // The landings are, in order, the first bird's own non-final landing, the reporter's final
        // one, and the last bird's final landing, which ends in Win.
        Assert.Equal(new[] { false, true, true }, ear.landings);
        Assert.Equal("Win", Anim(last));
    }

    BabyBirdController Bird(bool flyAway = false)
    {
        // A 4 by 1 area centred at (0, -3) spans the same rectangle as the bottom_left and
        // top_right fields.
        GameObject area = new GameObject("LandingArea");
        area.AddComponent<RectTransform>().sizeDelta = new Vector2(4, 1);
        area.transform.position = new Vector3(0, -3, 0);
        GameObject go = Inactive("Bird");
        go.transform.position = new Vector3(2, 3, 0);
        BabyBirdController bird = go.AddComponent<BabyBirdController>();
        go.AddComponent<WelrinorAudioSource>();
        bird.landingAreas = new[] { area.AddComponent<Image>() };
        bird.flyAwayBirdScreenOutPoint = new[] { Point(8, 6) };
        SetField(bird, "bottom_left", new Vector2(-2, -3.5f));
        SetField(bird, "top_right", new Vector2(2, -2.5f));
        // The fly curve is linear from 0 to 1.
        SetField(bird, "flyCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
        GameObject spine = Inactive("Spine");
        Skeleton(spine, "Flying", "Idle", "Idle_2", "Walk", "Transition", "Happy_Rescued", "Continue", "Win", "Gameover",
            "Attack_Flying", "Attack_Transition", "Attack");
        BabyBirdItem item = spine.AddComponent<BabyBirdItem>();
        item.flyAwayBird = flyAway;
        // The bird is initialised with its Spine item before activation, so it is fully configured
        // when it is enabled.
        bird.InitializeForLevel(item, 1);
        go.SetActive(true);
        return bird;
    }

    BabyBirdController WalkingBird()
    {
        BabyBirdController bird = Bird();
        // By 5.6 s a landing bird is on the ground. The loop then steps up to 600 frames, or 10 s,
        // until Walk is showing, and returns the bird either way.
        Host.Run(5.6f);
        for (int i = 0; i < 600 && Anim(bird) != "Walk"; i++)
            Host.Step(Frame);
        return bird;
    }

    static SkeletonAnimation Skeleton(GameObject go, params string[] animations)
    {
        SkeletonAnimation skeleton = go.AddComponent<SkeletonAnimation>();
        foreach (string name in animations)
            skeleton.Skeleton.Data.Animations.Add(new Spine.Animation(name, name == "Transition" ? 0.4f : 1f));
        return skeleton;
    }

    static string Anim(Component bird)
    {
        // This returns the name on the first SkeletonAnimation in the bird's hierarchy, which is
        // null until an animation has been set.
        return bird.GetComponentInChildren<SkeletonAnimation>().AnimationName;
    }

    static Transform Point(float x, float y)
    {
        // Each point is a separate root object at z 0.
        GameObject go = new GameObject("Point");
        go.transform.position = new Vector3(x, y, 0);
        return go.transform;
    }

    static void Shuffle(bool dryRun)
    {
        GameObject go = Inactive("Shuffle");
        // isDryRun is set while the object is inactive, and one frame after activation lets the
        // shuffle run.
        go.AddComponent<EditorLevelShuffle>().isDryRun = dryRun;
        go.SetActive(true);
        Host.Step(Frame);
    }

    /// <summary>
    /// A listener on the reporter that keeps each landing it hears.
    /// </summary>
    public class Ear : DispatchProxy
    {
        public readonly List<bool> landings = new List<bool>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Only BirdLanded is recorded, using its first argument as the finality flag. Every
            // other interface call returns null and is otherwise ignored.
            if (method.Name == nameof(IGameplayAnim.BirdLanded))
                landings.Add((bool)args[0]);
            return null;
        }
    }
}
