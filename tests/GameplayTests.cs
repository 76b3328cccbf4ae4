/*
 * xUnit tests that load the gameplay scene (scene 1) with chosen PlayerPrefs, then step frames and
 * call handlers by name to check mission setup, pause, scoring, bosses, the truck, props, scene
 * changes, the enemy gun, lights and sounds. Delayed effects are pinned down by two runs, one that
 * ends just before the expected moment and one that ends just after it. The host, PlayerPrefs and
 * the Globle counters are static, which is why the assembly attribute in Game.cs turns off
 * parallel runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
    /// <summary>
    /// Each bullet is reported to the host as a separate hit on the target. The 0.02 s run
    /// afterwards lets the last hit take effect before the caller asserts.
    /// </summary>
    static void Shoot(string target, int bullets)
    {
        for (int i = 0; i < bullets; i++)
            Host.Hit(target, "bullet");
        Run(0.02f);
    }

    static float Cash => PlayerPrefs.GetFloat("cash");

    [Fact]
    public void MissionStartsInItsLevelAtItsStartPose()
    {
        // Soundss 2 pauses audio and Soundss 1 does not; Missons 8 shows only Level8.
        Load(1, ("Missons", 8), ("Soundss", 2));
        Assert.Equal(new[] { "Level8" }, Enumerable.Range(0, 10).Select(i => "Level" + i).Where(Shown));
        var robot = Find("AssultRob").transform;
        // Assert.Equal goes through Vector3.Equals, which accepts any distance under 1e-5, so
        // small float error in the pose does not fail the check.
        Assert.Equal(new Vector3(45.17f, -47.57f, -122.69f), robot.position);
        Assert.Equal(268.8534f, robot.eulerAngles.y, 2);
        Assert.True(AudioListener.pause);
        // Mission 12 has no level among Level0 to Level9, so none is shown and the robot stays at
        // the origin.
        Load(1, ("Missons", 12), ("Soundss", 1));
        Assert.DoesNotContain(Enumerable.Range(0, 10), i => Shown("Level" + i));
        Assert.Equal(Vector3.zero, Find("AssultRob").transform.position);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        Load(1);
        // The key press is only seen on the next frame, hence the run before the check.
        EngineHost.PressKey(KeyCode.Escape);
        Run(0.02f);
        Assert.True(Shown("PausePanel") && Time.timeScale == 0f);
        Call("GamePlayCanvas.Resumebtn");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CompletedMissionGivesStarsAndCashByScore()
    {
        // Each case is (hits, seatbelt mistakes, stars, reward). For example, 4 hits with no
        // mistake give 3 stars and 800, one hit with three mistakes gives 1 star and 200, and even
        // no hits give 1 star and 120.
        foreach (var (hits, mistakes, stars, cash) in new[] { (4, 0, 3, 800f), (1, 1, 2, 500f), (1, 3, 1, 200f), (0, 0, 1, 120f) })
        {
            // Starting cash of 10 shows that the reward is added to the saved cash rather than
            // written over it. Mission 3 saves its stars under stars_m4.
            Load(1, ("Missons", 3), ("cash", 10f));
            // The score counters are static fields, so they are set directly here instead of by
            // shooting.
            Globle.hitcount = hits;
            Globle.seatbeltnotActivecount = mistakes;
            Call("GamePlayCanvas.ObjectiveCompletefun");
            Assert.Equal(stars, Enumerable.Range(1, 3).Count(i => Shown("StarOrange" + i)));
            Assert.Equal((10f + cash, stars), (Cash, PlayerPrefs.GetInt("stars_m4")));
            Assert.Equal(new[] { hits.ToString(), mistakes.ToString(), cash.ToString() }, new[] { Text("edit_hits"), Text("editmistakes"), Text("editTotalpoints") });
        }
        // Checks the state left by the last case: the panel with its Next button, Level3 hidden
        // and time stopped.
        Assert.True(Shown("ObjectiveCompletePanel") && Shown("Next") && !Shown("Level3"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CompletedMissionRaisesPassButNeverLowersIt()
    {
        // Mission 9 is the last: finishing it raises pass to 10 and shows no Next button. The
        // second load checks that a stored pass above the finished mission is kept.
        Load(1, ("Missons", 9), ("pass", 2));
        Call("GamePlayCanvas.ObjectiveCompletefun");
        Assert.Equal(10, PlayerPrefs.GetInt("pass"));
        Assert.False(Shown("Next"));
        Load(1, ("Missons", 1), ("pass", 5));
        Call("GamePlayCanvas.ObjectiveCompletefun");
        Assert.Equal(5, PlayerPrefs.GetInt("pass"));
    }

    [Fact]
    public void BossKillsCompleteTheMissionsThatNeedThem()
    {
        // Each case is (mission, the boss whose kill completes it). Mission 0 is paired with 4,
        // which no boss number matches, so none of the three kills completes it.
        foreach (var (mission, needed) in new[] { (5, 1), (7, 2), (9, 3), (0, 4) })
        {
            Load(1, ("Missons", mission));
            for (int boss = 1; boss <= 3; boss++)
            {
                // 19 bullets leave a boss alive and the 20th kills it.
                Shoot("Boss" + boss, 19);
                Assert.False(Find("Boss" + boss).GetComponent<AIBehaviourr>().killed);
                Shoot("Boss" + boss, 1);
                // Counting the 0.02 s that Shoot runs, the panel appears between 0.92 s and 1.12 s
                // after the killing hit.
                Run(0.9f);
                Assert.False(Shown("ObjectiveCompletePanel"));
                Run(0.2f);
                Assert.Equal(boss == needed, Shown("ObjectiveCompletePanel"));
                if (boss == needed)
                {
                    // Hits add up over every boss shot in this load, so the count is 20 times the
                    // boss number, e.g. 40 for mission 7 after bosses 1 and 2.
                    Assert.Equal((20 * boss).ToString(), Text("edit_hits"));
                    break;
                }
            }
        }
    }

    [Fact]
    public void TruckShotDownWrecksAndCompletesTheMission()
    {
        Load(1, ("Missons", 1));
        var truck = Find("Truck");
        // The 10th hit starts the smoke, and the 20th sets off the blast and swaps the body to the
        // wreck material.
        Shoot("Truck", 9);
        Assert.False(Find("Truck/smoke").GetComponent<ParticleSystem>().isPlaying);
        Shoot("Truck", 1);
        Assert.True(Find("Truck/smoke").GetComponent<ParticleSystem>().isPlaying);
        Shoot("Truck", 10);
        Assert.True(Find("Truck/blast").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("wreck", Find("Truck/Body").GetComponent<Renderer>().material.name);
        // Counting Shoot's frame, the completion panel appears between 1.92 s and 2.12 s after the
        // last hit.
        Run(1.9f);
        Assert.False(Shown("ObjectiveCompletePanel"));
        Run(0.2f);
        Assert.True(Shown("ObjectiveCompletePanel"));
        Call("GamePlayCanvas.Resumebtn");
        // After resuming, the same truck object stays for 2.9 s and is gone by 3.1 s.
        Run(2.9f);
        Assert.Same(truck, Find("Truck"));
        Run(0.2f);
        Assert.Null(Find("Truck"));
    }

    [Fact]
    public void GangstersHeadAtTheTruckPointFailsTheMission()
    {
        Load(1);
        // A Player entering the point starts nothing even after 3 s; only a GangstersHead entering
        // shows the driver and sends the getaway truck off.
        Host.Enter("truckPoint", "Player");
        Run(3f);
        Assert.False(Shown("driver") || Shown("ObjectriveFailPanel"));
        Host.Enter("truckPoint", "GangstersHead");
        Assert.True(Shown("driver"));
        // The truck is at its destination within 2.4 s, and the fail panel follows in the next 0.2
        // s.
        Run(2.4f);
        Assert.Equal(Find("destinationPoint").transform.position, Find("GetawayTruck").transform.position);
        Assert.False(Shown("ObjectriveFailPanel"));
        Run(0.2f);
        Assert.True(Shown("ObjectriveFailPanel") && Time.timeScale == 0f);
        // The expected reason keeps its leading space.
        Assert.Equal(" Heads Run Away !!", Text("ObjectriveFailPanel/Reason"));
    }

    [Fact]
    public void PropsPayForAWreckAndForAKick()
    {
        Load(1);
        // With no saved cash, blowing the prop up pays 100 within 1.2 s.
        Shoot("Prop", 20);
        Assert.True(Find("Prop/blast").GetComponent<ParticleSystem>().isPlaying);
        Run(1.2f);
        Assert.Equal(100f, Cash);
        Load(1);
        // A kick by the Player adds a Rigidbody and pays 50. Shooting that prop afterwards empties
        // its health, yet it plays no blast and the cash stays at 50.
        Host.Hit("Prop", "Player");
        Assert.NotNull(Find("Prop").GetComponent<Rigidbody>());
        Run(1.22f);
        Assert.Equal(50f, Cash);
        Shoot("Prop", 20);
        Run(1.3f);
        Assert.Equal(0, Find("Prop").GetComponent<shootableScripts>().health);
        Assert.False(Find("Prop/blast").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(50f, Cash);
    }

    [Fact]
    public void RestartMainMenuAndNextLevelLoadTheirScenes()
    {
        Load(1, ("Missons", 2));
        var canvas = Find("GamePlayCanvas");
        // Call passes "0" as a string argument. Restart shows the current mission's briefing, and
        // after a tap a new GamePlayCanvas object replaces the old one.
        Call("GamePlayCanvas.restart", "0");
        Run(0.2f);
        Assert.Contains("SAVE THE HOSTAGE", Text("ObjectiveText"));
        EngineHost.Tap();
        Run(0.04f);
        Assert.NotSame(canvas, Find("GamePlayCanvas"));
        // nextlevel raises Missons from 2 to 3 before any frame runs. After the briefing and a
        // tap, Level3 is shown.
        Call("GamePlayCanvas.nextlevel");
        Assert.Equal(3, PlayerPrefs.GetInt("Missons"));
        Run(0.2f);
        Assert.Contains("DESTROY THAT ROBOTS", Text("ObjectiveText"));
        EngineHost.Tap();
        Run(0.04f);
        Assert.True(Shown("Level3"));
        Call("GamePlayCanvas.mainManu", "0");
        Run(0.02f);
        // mainManu returns to scene 0 within one 0.02 s run.
        Assert.Equal(0, EngineHost.LoadedScene);
    }

    [Fact]
    public void ExitPromptSilencesTheChosenCar()
    {
        Load(1, ("CarNo", 2));
        Call("GamePlayCanvas.openExitfun");
        // With CarNo 2, the exit prompt hides only car2's audio object, and closing the prompt
        // shows it again.
        Assert.True(Shown("ExitPanel") && !Shown("car2/Audio") && Shown("car1/Audio"));
        Call("GamePlayCanvas.nofromExit");
        Assert.True(!Shown("ExitPanel") && Shown("car2/Audio"));
    }

    [Fact]
    public void EnemyGunFiresAMissile()
    {
        Load(1);
        Call("EnemyGun.fire");
        var missile = Find("missile(Clone)");
        // fire clones the missile with a velocity of (0, 2, 40) and shows mussel, which is hidden
        // again within 0.06 s.
        Assert.Equal(new Vector3(0, 2, 40), missile.GetComponent<Rigidbody>().velocity);
        Assert.True(Shown("mussel"));
        Run(0.06f);
        Assert.False(Shown("mussel"));
        // A z above 2 shows that the velocity moves the clone; the clone is destroyed within the
        // next 3 s.
        Assert.True(missile.transform.position.z > 2f);
        Run(3f);
        Assert.Null(Find("missile(Clone)"));
    }

    [Fact]
    public void PoliceLightsAlternateBlueAndRed()
    {
        Load(1);
        // The two flags record whether any frame showed one light without the other. Both have to
        // happen within the 50 frames.
        bool blueAlone = false, redAlone = false;
        for (int frame = 0; frame < 50; frame++)
        {
            Run(0.02f);
            blueAlone |= Shown("pBlue") && !Shown("pRed");
            redAlone |= Shown("pRed") && !Shown("pBlue");
        }
        Assert.True(blueAlone && redAlone);
    }

    [Fact]
    public void GameSoundsPlay()
    {
        Load(1);
        // playhorn toggles: the first call plays the horn once and the second stops it.
        Assert.Contains("AudioSource plays once horn", Printed(() => Call("AudioSource.playhorn")));
        Assert.Contains("AudioSource stops", Printed(() => Call("AudioSource.playhorn")));
        // Each pair is a handler and the clip text it prints. The text is matched with Contains
        // because it is part of a longer printed line.
        foreach (var (method, clip) in new[] { ("playButtonClickAudio", "once click"), ("playgameoverAudio", "once gameover "), ("playgameFailAudio", "once gameoverFail"), ("playgamebgMusicAudio", "music"), ("playCollionSoundOnce", "collision") })
            Assert.Contains("AudioSource plays " + clip, Printed(() => Call("AudioSource." + method)));
    }
}
