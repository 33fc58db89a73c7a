using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void GazeOnJeepTourLoadsLevelOneAndAsksForTheFullScreenAdOnceARun()
    {
        Scenes.Menu();
        Controller controller = GameObject.Find("Main Camera").GetComponent<Controller>();
        AdStandIn ads = GameObject.Find("Ads").GetComponent<AdStandIn>();
        // One frame is enough for the banner to be up before any gaze starts.
        Host.Frame(0.1f);
        Assert.True(ads.bannerShown);
        Scenes.Gaze("Jeep_tour_Menu");
        Host.Run(1f);
        // After 1 s of gaze the pointer sits one unit from the jeep item and no scene is asked
        // yet, so the load comes between 1 s and 2.2 s of gaze.
        Assert.True(controller.point_.active);
        Assert.Equal(1f, Vector3.Distance(controller.point_.transform.position, GameObject.Find("Jeep_tour_Menu").transform.position), 3);
        Assert.Null(Host.sceneAsked);
        Host.Run(1.2f);
        Assert.Equal("1", Host.sceneAsked);
        Assert.Equal(1, PlayerPrefs.GetInt("Mod"));
        Assert.False(ads.bannerShown);
        Assert.Equal(1, ads.spotRequests);
        // With the default 1280x800 screen, GUI.matrix scales by 1, so the loading texture covers
        // the whole screen.
        Assert.Contains("draw loading at 0,0 1280x800", Host.log);

        Host.Clear();
        Scenes.Menu();
        Scenes.Gaze("Jeep_tour_Menu");
        Host.Run(2.5f);
        Assert.Equal("1", Host.sceneAsked);
        Assert.Equal(0, GameObject.Find("Ads").GetComponent<AdStandIn>().spotRequests);
    }

    [Fact]
    public void WalkTourSetsModZeroLookingAwayRestartsTheDwellAndEscapeQuits()
    {
        // Mod is set to 1 first, so the 0 read at the end proves the walk tour wrote it.
        PlayerPrefs.SetInt("Mod", 1);
        Scenes.Menu();
        Scenes.Make("Sign", new Vector3(0f, 1f, 10f), 1f).layer = 5;
        Controller controller = GameObject.Find("Main Camera").GetComponent<Controller>();
        Scenes.Gaze("Walk_tour_Menu");
        Host.Run(1.5f);
        // A 0.2 s look at the sign is enough to hide the pointer.
        Scenes.Gaze("Sign");
        Host.Run(0.2f);
        Assert.False(controller.point_.active);
        Scenes.Gaze("Walk_tour_Menu");
        // Had the first 1.5 s counted, 3 s of gaze would already have loaded a scene; none after
        // 1.5 s but one by 2.2 s shows the dwell started over.
        Host.Run(1.5f);
        Assert.Null(Host.sceneAsked);
        Host.Run(0.7f);
        Assert.Equal("1", Host.sceneAsked);
        Assert.Equal(0, PlayerPrefs.GetInt("Mod"));
        Assert.DoesNotContain("quit", Host.log);
        Host.Press(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.Contains("quit", Host.log);
    }

    [Fact]
    public void TouchMenuTogglesTheQuitPanelAndPlaysTheJeepTourScaledToTheScreen()
    {
        // Against the default 1280x800, this screen gives 1920 / 1280 = 1.5 and 1080 / 800 = 1.35,
        // the scales checked on GUI.matrix at the end.
        Screen.width = 1920;
        Screen.height = 1080;
        Scenes.Menu();
        MainUI menu = GameObject.Find("MainUI").GetComponent<MainUI>();
        Host.Frame(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Mission"));
        // Escape alternates between the quit panel with its ad shown over a hidden menu and the
        // menu alone; a third press reopens the panel for noquitftn to close.
        Host.Press(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.True(menu.quitPanel.active && menu.adObj.active);
        Assert.False(menu.menuPanel.active);
        Host.Press(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.False(menu.quitPanel.active || menu.adObj.active);
        Assert.True(menu.menuPanel.active);
        Host.Press(KeyCode.Escape);
        Host.Frame(0.1f);
        menu.noquitftn();
        Host.Frame(0.1f);
        Assert.False(menu.quitPanel.active || menu.adObj.active);

        // The log is cleared so that quit must be the first line and only the two link buttons'
        // opens are counted.
        Host.log.Clear();
        menu.yesquitftn();
        menu.beeAdventurefunx();
        menu.killerSharkfunx();
        Assert.Equal("quit", Host.log[0]);
        Assert.Equal(2, Host.log.FindAll(l => l.StartsWith("open https://")).Count);
        menu.playbtnftn();
        Host.Frame(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Mod"));
        Assert.Equal("SAFARI - SCENE Jeep", Host.sceneAsked);
        Assert.Equal(1.5f, GUI.matrix.m00, 4);
        Assert.Equal(1.35f, GUI.matrix.m11, 4);
        // Traced through DrawTexture, a 1280x800 rect scaled by 1.5 and 1.35 lands as exactly
        // 1920x1080, the full screen.
        Assert.Contains("draw loading at 0,0 1920x1080", Host.log);
    }
}
