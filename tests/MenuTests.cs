/*
 * xUnit tests for the menu scene (scene 0): first-run defaults and displayed values, unlocked
 * missions and stars, buy buttons and purchases, panels, sound and control settings, car and
 * mission selection, loading, tweened panels and scene buttons. Each test loads the scene with
 * chosen PlayerPrefs, calls menu handlers by name with text arguments, steps frames and checks
 * objects, texts, PlayerPrefs and printed output. After changing PlayerPrefs directly, one run is
 * needed before the menu shows the new values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void FirstRunSavesDefaultsAndShowsThem()
    {
        // Load runs inside Printed, so output from the scene's start, such as the banner call, is
        // captured.
        string printed = Printed(() => Load(0));
        // The read defaults of -1 make the check show that the keys were written, because a
        // missing key would return the -1.
        Assert.Equal((0f, 500f, 0, 1), (PlayerPrefs.GetFloat("cash", -1), PlayerPrefs.GetFloat("health"), PlayerPrefs.GetInt("CountofMissile", -1), PlayerPrefs.GetInt("Soundss")));
        Assert.Equal(new[] { "0", "500", "0" }, new[] { Text("cashText"), Text("healthText"), Text("missileText") });
        Assert.Equal(0.5f, Find("healthbar").GetComponent<Image>().fillAmount);
        Assert.Contains("showAdmobBanner", printed);
    }

    [Fact]
    public void SavedProgressShowsStarsAndUnlocksMissionsUpToPass()
    {
        // pass 3 unlocks M0 to M3. stars_m2 lights two stars on button M1, so button Mi shows the
        // stars saved under stars_m(i+1).
        Load(0, ("pass", 3), ("stars_m2", 2));
        Assert.Equal(new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select(s => Find("M1/" + s).activeSelf));
        // A mission counts as unlocked only when its lock image is disabled and its button is
        // interactable.
        var unlocked = Enumerable.Range(0, 10).Select(i => !Find("M" + i + "/LockImg").GetComponent<Image>().enabled && Find("M" + i).GetComponent<Button>().interactable);
        Assert.Equal(new[] { true, true, true, true, false, false, false, false, false, false }, unlocked);
        // pass 10 reaches past the last button M9. The scene must still start without an exception
        // and reach the banner call.
        string afterLastMission = Printed(() => Load(0, ("pass", 10)));
        Assert.DoesNotContain("Exception", afterLastMission);
        Assert.Contains("showAdmobBanner", afterLastMission);
    }

    [Fact]
    public void CashTextsAndBuyButtonsFollowTheStoredValues()
    {
        // With 250 cash the health button shows but the missile button does not.
        Load(0, ("cash", 250f));
        Assert.True(Shown("buyHealthbtn"));
        Assert.False(Shown("buyMissilebtn"));
        PlayerPrefs.SetFloat("cash", 1000f);
        PlayerPrefs.SetFloat("health", 1000f);
        Run(0.02f);
        Assert.Equal(new[] { "1000", "1000", "1000", "1000" }, new[] { "CashMainMenu", "CashCarSelection", "CashMissionSelection", "CashSettings" }.Select(Text));
        // Health at 1000 hides the health button even though cash is now enough.
        Assert.False(Shown("buyHealthbtn"));
        Assert.True(Shown("buyMissilebtn"));
        // Three missiles hide the missile button even with 1000 cash.
        PlayerPrefs.SetInt("CountofMissile", 3);
        Run(0.02f);
        Assert.False(Shown("buyMissilebtn"));
        Assert.True(Shown("missilesImg3"));
    }

    [Fact]
    public void MenuPanelsOpenAndClose()
    {
        Load(0);
        Call("menuManager.taptoplayfun");
        Assert.True(Shown("levelSelectionPanel") && !Shown("MainMenupanel"));
        Call("menuManager.openSettingsfun");
        Assert.True(Shown("SettingsPanel"));
        Call("menuManager.backfromSettings");
        Assert.False(Shown("SettingsPanel"));
        // Escape opens the exit panel in the menu as well, seen after one frame.
        EngineHost.PressKey(KeyCode.Escape);
        Run(0.02f);
        Assert.True(Shown("ExitPanel"));
        Call("menuManager.nofromExit");
        Assert.False(Shown("ExitPanel"));
        Call("menuManager.openExitfun");
        Assert.True(Shown("ExitPanel"));
        // The OpenURL call shows up in printed output, so the check reads what was printed.
        Assert.Contains("OpenURL https://play.google.com/", Printed(() => Call("menuManager.moreGamesfun")));
        Call("menuManager.yesfromExit");
        // yesfromExit requests a quit, which the host records in QuitRequested.
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void SoundSettingMutesAndUnmutes()
    {
        Load(0);
        Call("menuManager.setSoundMute", "2");
        Assert.True(AudioListener.pause && Find("selectormutebtn").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Soundss"));
        // Any other value, such as 7, is neither stored nor changes the mute.
        Call("menuManager.setSoundMute", "7");
        Assert.True(AudioListener.pause);
        Assert.Equal(2, PlayerPrefs.GetInt("Soundss"));
        Call("menuManager.setSoundMute", "1");
        Assert.False(AudioListener.pause || Find("selectormutebtn").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Soundss"));
    }

    [Fact]
    public void ControlsChoiceIsSavedAndSelected()
    {
        Load(0);
        var selector = Find("selector").transform;
        // Each pair maps a stored choice to the button the selector moves onto.
        foreach (var (choice, button) in new[] { (1, "touch"), (2, "titlt"), (0, "steering") })
        {
            Call("menuManager.setControlsplayerperfs", choice.ToString());
            Assert.Equal(choice, PlayerPrefs.GetInt("Controls"));
            Assert.Equal(Find(button).transform.position, selector.position);
        }
        // An unknown choice such as 5 is still saved, but the selector goes to steering.
        Call("menuManager.setControlsplayerperfs", "5");
        Assert.Equal(5, PlayerPrefs.GetInt("Controls"));
        Assert.Equal(Find("steering").transform.position, selector.position);
    }

    [Fact]
    public void CarSelectionStepsToTheNeighbouringCarAndLeadsToMissions()
    {
        Load(0);
        // Each step is (direction, expected car). Moving right goes 0, 1, 2 and stays at 2, and
        // moving left goes back to 0 and stays there, so only cars 0 to 2 are reachable. Only the
        // chosen car is ever shown.
        foreach (var (side, car) in new[] { (1, 1), (1, 2), (1, 2), (-1, 1), (-1, 0), (-1, 0) })
        {
            Call("menuManager.changeCar", side.ToString());
            Call("menuManager.selectcar");
            Assert.Equal(car, PlayerPrefs.GetInt("CarNo"));
            Assert.Equal(new[] { "car" + car }, new[] { "car0", "car1", "car2" }.Where(Shown));
        }
        Assert.True(Shown("cutScene2Cam") && !Shown("cutScene1Cam") && Shown("levelSelectionPanel"));
        Call("menuManager.backfromlevelpanel");
        Assert.True(Shown("CarSelectionPanel") && !Shown("levelSelectionPanel"));
        // The panel is hidden through Call so that Turn_Panel_On can be seen showing it again.
        Call("CarSelectionPanel.SetActive", "false");
        Call("menuManager.Turn_Panel_On");
        Assert.True(Shown("CarSelectionPanel"));
    }

    [Fact]
    public void MissionLoadsAfterTheLoadingBarTheBriefingAndATap()
    {
        Load(0);
        Call("menuManager.setMissionsplayerperfs", "3");
        Assert.Equal(3, PlayerPrefs.GetInt("Missons"));
        Assert.True(Shown("loadingImgBGPanel"));
        var bar = Find("LoadingBar").GetComponent<Image>();
        // The bar is sampled once per run over five runs. Its fill must never drop, must start
        // below 1 and must reach 1 by the fifth sample.
        var fills = Enumerable.Range(0, 5).Select(_ => { Run(0.02f); return bar.fillAmount; }).ToList();
        Assert.Equal(fills.OrderBy(f => f), fills);
        Assert.True(fills[0] < 1f && fills[4] == 1f);
        Assert.Contains("DESTROY THAT ROBOTS", Text("ObjectiveText"));
        // Waiting 0.5 s does not leave the menu; only the tap loads scene 1.
        Run(0.5f);
        Assert.Equal(0, EngineHost.LoadedScene);
        EngineHost.Tap();
        Run(0.04f);
        Assert.Equal(1, EngineHost.LoadedScene);
    }

    [Fact]
    public void LateMissionsAreLockedForTheFirstCar()
    {
        Load(0, ("Missons", 6));
        // With no saved CarNo, this call shows the lock panel and no loading, even after 0.1 s.
        // With CarNo 1, the same call goes straight to loading.
        Call("menuManager.missionSelect", "1");
        Run(0.1f);
        Assert.True(Shown("lockMissionPanel") && !Shown("loadingImgBGPanel"));
        Load(0, ("Missons", 6), ("CarNo", 1));
        Call("menuManager.missionSelect", "1");
        Assert.True(Shown("loadingImgBGPanel") && !Shown("lockMissionPanel"));
    }

    [Fact]
    public void BuyingSpendsThePriceOnlyWhenAffordable()
    {
        Load(0, ("cash", 500f));
        Call("menuManager.buyhealth");
        // Health costs 200 and adds 100 (500 cash and 500 health become 300 and 600). A missile
        // costs 300, which leaves 0 cash, so neither later purchase changes anything.
        Assert.Equal((300f, 600f), (PlayerPrefs.GetFloat("cash"), PlayerPrefs.GetFloat("health")));
        Call("menuManager.buyMissiles");
        Assert.Equal((0f, 1), (PlayerPrefs.GetFloat("cash"), PlayerPrefs.GetInt("CountofMissile")));
        Call("menuManager.buyhealth");
        Call("menuManager.buyMissiles");
        Assert.Equal((0f, 600f, 1), (PlayerPrefs.GetFloat("cash"), PlayerPrefs.GetFloat("health"), PlayerPrefs.GetInt("CountofMissile")));
    }

    [Fact]
    public void RewardedVideoGivesFreeCoins()
    {
        Load(0, ("cash", 50f));
        Call("menuManager.openSettingsfun");
        Call("menuManager.freeCoins");
        // freeCoins adds 300 at once, taking 50 to 350.
        Assert.Equal(350f, PlayerPrefs.GetFloat("cash"));
    }

    [Fact]
    public void SnapToBringsTheButtonToTheListAnchor()
    {
        Load(0);
        Call("menuManager.taptoplayfun");
        Call("menuManager.SnapTo", "M7");
        var scroll = Find("scrollRect").transform;
        // InverseTransformPoint puts M7's world position into the scroll rect's local space.
        Assert.Equal(new Vector3(-10, -10, 0), scroll.InverseTransformPoint(Find("M7").transform.position));
    }

    [Fact]
    public void BriefingSlidesInAndOut()
    {
        Load(0);
        Call("menuManager.openObjectivePanel");
        var panel = Find("objectivePanel");
        // The panel starts at x 12 and is in place at 0 within 1.1 s.
        Assert.Equal(12f, panel.transform.position.x);
        Run(1.1f);
        Assert.Equal(0f, panel.transform.position.x);
        panel.GetComponent<MyTweenerMM>().DisableDeactive();
        Run(0.3f);
        // After 0.3 s the panel is still moving away and active. After 0.6 s it is inactive and
        // back at x 0.
        Assert.True(panel.transform.position.x < 0f && panel.activeSelf);
        Run(0.3f);
        Assert.True(panel.transform.position.x == 0f && !panel.activeSelf);
    }

    [Fact]
    public void ClickSoundsAndSceneButtons()
    {
        Load(0);
        // Both audio managers print the click clip once.
        Assert.Contains("AudioManagerMM plays once click", Printed(() => Call("AudioManagerMM.playButtonClickAudio")));
        Assert.Contains("AudioSourceScriptMM plays once click", Printed(() => Call("AudioSourceScriptMM.playButtonClickAudio")));
        var menu = Find("menuManager");
        Call("scenemanager.previousScne");
        Run(0.02f);
        // previousScne gives a new menuManager object, and nextScne loads scene 1.
        Assert.NotSame(menu, Find("menuManager"));
        Call("scenemanager.nextScne");
        Run(0.02f);
        Assert.Equal(1, EngineHost.LoadedScene);
    }
}
