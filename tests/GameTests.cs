/*
 * xUnit tests drive the two scenes through the stub engine frame by frame and check positions,
 * texts, saved prefs and what the stubs print. Open points console output at this test's own
 * writer, resets the time scale, volume, Vibration pref and pointer, then loads a scene and runs
 * two frames: one that builds it and one in which Start runs. Tests then set inputs or fields, run
 * frames with Run, and read objects back through GameObject.Find, which sees only active ones.
 * Parallel runs are turned off because the engine, input and prefs are static and shared by every
 * test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly System.IO.StringWriter output = new();

    string Printed => output.ToString();

    void Open(string scene)
    {
        System.Console.SetOut(output);
        Time.timeScale = AudioListener.volume = 1;
        PlayerPrefs.SetInt("Vibration", 1);
        Input.SetPointer(false);
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Run(2);
        // The first ball is parked away from the player.
        foreach (GameObject ball in Balls()) ball.transform.position = new Vector3(0, 50, 0);
    }

    static void Run(int frames)
    {
        while (frames-- > 0) Engine.Frame();
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static T Get<T>(string name) => Find(name).GetComponent<T>();

    static GameObject[] Balls() => GameObject.scene.Where(o => o.tag == "Enemy").ToArray();

    static void Catch(GameObject ball)
    {
        // The ball is moved onto the player, and the overlap is caught in the next frame's contact
        // pass.
        ball.transform.position = Find("Player").transform.position;
        Run(1);
    }

    static void Press(float x, float y)
    {
        // These are screen pixels: with the camera at 0 and 48 pixels a unit, (448, 288) is world
        // (1, 1).
        Input.mousePosition = new Vector3(x, y, 0);
        Input.SetPointer(true);
    }

    [Fact]
    public void JoystickAnchorsAtThePressAndKeepsTheKnobWithinOneUnit()
    {
        Open("Game");
        Press(448, 288);
        Run(1);
        // (544, 288) is world (3, 1), two units right of the anchor; the assertions expect the
        // knob clamped to (2, 1), one unit from it.
        Press(544, 288);
        Run(30);
        Assert.True(Get<SpriteRenderer>("Inner").enabled && Find("Outer").transform.position.Equals(new Vector3(1, 1, 0)));
        Assert.Equal(new Vector3(2, 1, 0), Find("Inner").transform.position);
        Assert.Equal(1, Find("Joystick").transform.position.x, 1);
        Input.SetPointer(false);
        Run(1);
        Assert.False(Get<SpriteRenderer>("Inner").enabled);
    }

    [Fact]
    public void PlayerChasesAndFacesTheJoystickLeavingEchoesThatFade()
    {
        Open("Game");
        Find("Joystick").transform.position = new Vector3(3, -3, 0);
        // The pointer is held at the screen centre, and the joystick is set directly to (3, -3),
        // three units right of the player at (0, -3); after 30 frames, half a second, the player
        // is expected near x 1 and turned to -90 degrees.
        Press(400, 240);
        Run(30);
        Input.SetPointer(false);
        Assert.Equal(1, Find("Player").transform.position.x, 2);
        Assert.Equal(-90, Find("Player").transform.rotation.eulerAngles.z, 2);
        Assert.True(GameObject.scene.Count(o => o.name == "Echo(Clone)") >= 4);
        // 121 frames in all, about two seconds, after which no echo clone may remain.
        Run(91);
        Assert.DoesNotContain(GameObject.scene, o => o.name == "Echo(Clone)");
    }

    [Fact]
    public void CatchDestroysTheBallSplashesScoresAndVibrates()
    {
        Open("Game");
        Catch(Balls()[0]);
        Assert.True(Balls().Length == 0 && Get<ParticleSystem>("Splash").isPlaying);
        Assert.NotEqual(Color.white, Get<Renderer>("Player").material.color);
        Assert.Equal("SCORE  10", Get<Text>("Score").text);
        // The splash sound is printed before the vibration, and the volume reads 1 because Open
        // resets AudioListener.volume.
        Assert.Contains("[audio] Splash volume 1\n[vibrate]", Printed);
        // After 16 more frames, about 0.27 seconds, the player's colour is expected to be white
        // again.
        Run(16);
        Assert.Equal(Color.white, Get<Renderer>("Player").material.color);
    }

    [Fact]
    public void LevelsTopUpTheBallsAndAClearedLevelCannotBeLost()
    {
        Open("Game");
        var spawner = Get<DisturbanceInstantiate>("Spawner");
        // tapToContinue is called directly; after this first call the Balls holder has two
        // children.
        spawner.tapToContinue();
        Assert.Equal(2, Find("Balls").transform.childCount);
        foreach (GameObject ball in Balls()) Catch(ball);
        // A timer just above zero runs out within the next two frames, each 1/60 of a second.
        Get<TimeManager>("Clock").timer = 0.01;
        Run(2);
        // Find returns null for inactive objects, so these checks test what is shown and what is
        // hidden.
        Assert.True(Find("Arrow") != null && Find("LevelCleared") != null && Find("Timer") == null && Find("GameOver") == null);
        spawner.tapToContinue();
        // The next level expects three balls, the timer back at 15 and the arrow hidden.
        Assert.True(Find("Balls").transform.childCount == 3 && Get<TimeManager>("Clock").timer == 15 && Find("Arrow") == null);
        Assert.Contains("Level 3", Printed);
    }

    [Fact]
    public void BallLaunchesInANonZeroDirectionAtSpeedThreeOrFour()
    {
        Open("Game");
        for (int level = 2; level < 10; level++) Get<DisturbanceInstantiate>("Spawner").tapToContinue();
        Run(1);
        var velocities = Balls().Select(ball => ball.GetComponent<Rigidbody2D>().velocity).ToArray();
        foreach (Vector2 velocity in velocities)
            Assert.Contains(System.Math.Abs(velocity.x) + System.Math.Abs(velocity.y), new[] { 3f, 4f, 6f, 8f });
        // At least one ball must head toward +x or +y, so the directions are not all negative.
        Assert.Contains(velocities, velocity => velocity.x > 0 || velocity.y > 0);
    }

    [Fact]
    public void CountdownEndsInGameOverAndFreezes()
    {
        Open("Game");
        // The timer text is checked after Open's two frames, and again after 59 more.
        Assert.Equal("Timer : 14.98", Get<Text>("Timer").text);
        Run(59);
        Assert.Equal("Timer : 14", Get<Text>("Timer").text);
        Get<TimeManager>("Clock").timer = 0.01;
        Run(2);
        Assert.True(Find("Player") == null && Find("GameOver") != null && Find("Replay") != null);
        double timer = Get<TimeManager>("Clock").timer;
        Run(10);
        // Once the game is over the clock stops: ten frames later the timer value is unchanged and
        // the text shows 0.
        Assert.True(Get<Text>("Timer").text == "Timer : 0" && Get<TimeManager>("Clock").timer == timer);
    }

    [Fact]
    public void EscapeTogglesPauseWhichStopsTheCountdownAndTheMenuRestartsOrQuits()
    {
        Open("Game");
        // A key press lasts one frame, because Input.EndFrame clears it at the end of that frame.
        Input.PressKey(KeyCode.Escape);
        Run(1);
        string timer = Get<Text>("Timer").text;
        Run(10);
        Assert.True(Find("PausePanel") != null && Get<Text>("Timer").text == timer);
        Input.PressKey(KeyCode.Escape);
        Run(2);
        Assert.True(Find("PausePanel") == null && Get<Text>("Timer").text != timer);
        GameObject player = Find("Player");
        // Restart reloads the scene at the end of the next frame, so Find then returns a different
        // Player object.
        Get<PauseManager>("Pause").Restart();
        Run(1);
        Assert.NotSame(player, Find("Player"));
        Get<PauseManager>("Pause").Quit();
        Run(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HighScoreShowsTheBestAndSavesOnlyABetterScore()
    {
        // This is set before Open, so the high score label can show it once the scene starts.
        PlayerPrefs.SetInt("HighScore", 30);
        Open("Game");
        Assert.Equal("30", Get<Text>("HighScore").text);
        // value is set directly, and the saved HighScore is checked one frame later: 20 leaves 30
        // in place, and 40 replaces it.
        Get<PlayerMovement>("Player").value = 20;
        Run(1);
        Assert.Equal(30, PlayerPrefs.GetInt("HighScore", 0));
        Get<PlayerMovement>("Player").value = 40;
        Run(1);
        Assert.Equal(40, PlayerPrefs.GetInt("HighScore", 0));
    }

    [Fact]
    public void LoadingScreenFollowsTheLoadUntilTheGameScene()
    {
        Open("Menu");
        Get<LoadingSlider>("Menu").LoadLevel(1);
        Run(5);
        // The expected text is 0.4 / 0.9 × 100 in float, the load's progress scaled against 0.9.
        Assert.True(Get<Slider>("Slider").value > 0.44f && Get<Text>("Text").text == "44.444447 %");
        // Progress reaches 0.9 in about nine frames, and the frame after that loads Game, all
        // within the 11 frames run here.
        Run(6);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuPlaysQuitsAndItsTogglesMuteSoundAndVibration()
    {
        Open("Menu");
        var menu = Get<mainMenu>("Menu");
        // Both toggles are turned off before their handlers run; the splash print is then expected
        // to show volume 0, with no vibration.
        Get<Toggle>("Music").isOn = Get<Toggle>("Vibration").isOn = false;
        menu.music();
        menu.vibration();
        menu.pressedQuit();
        Assert.True(Application.quitRequested);
        // In the stub, quitting only sets a flag, so the test can go on to press play.
        menu.pressedPlay();
        // Two frames: one builds Game and one runs Start; Balls then holds the first ball.
        Run(2);
        Catch(Balls()[0]);
        Assert.Contains("[audio] Splash volume 0", Printed);
        Assert.DoesNotContain("[vibrate]", Printed);
    }

    [Fact]
    public void PointerSpriteTurnsTowardThePointer()
    {
        Open("Game");
        // (352, 288) is world (-1, 1), up and to the left of the pointer sprite at the origin,
        // where a turn of 45 degrees is expected.
        Input.mousePosition = new Vector3(352, 288, 0);
        Run(1);
        Assert.Equal(45, Find("Pointer").transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void KillZoneDestroysWhatHitsIt()
    {
        Open("Game");
        // y -6.1 is 99.9 from the kill zone's centre at (0, -106), within the 100.25 that the two
        // radii allow.
        Balls()[0].transform.position = new Vector3(0, -6.1f, 0);
        Run(1);
        Assert.Empty(Balls());
    }

    [Fact]
    public void AdMobStartsWithABottomBannerAndShowsTheInterstitialOnceLoaded()
    {
        Open("Menu");
        Get<AdMobManager>("Menu").onClickShowRegularAd();
        Assert.Contains("initialized YOUR_ADMOB_APP_ID\n[admob] banner YOUR_ADMOB_BANNER_AD_UNIT_ID Banner Bottom loaded", Printed);
        Assert.EndsWith("AD_UNIT_ID loaded\n[admob] interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID shown\n", Printed);
    }

    [Fact]
    public void TestBannerLoadsForTestDevicesAndIsDeleted()
    {
        Open("Menu");
        Get<AdScript>("Menu").deleteTestAd();
        // The stub's AdRequest prints its test devices after the word loaded.
        Assert.Contains("SmartBanner Bottom loaded for test devices SIMULATOR, 000", Printed);
        Assert.EndsWith("SmartBanner Bottom destroyed\n", Printed);
    }

    [Fact]
    public void UnityAdsInitialisesInTestModeAndShowsTheReadyAd()
    {
        Open("Menu");
        Run(1);
        // The Unity Ads stub is ready as soon as Initialize has run, so the expected output ends
        // with the ad shown.
        Assert.EndsWith("test mode\nUnity Ads initialized: True\nUnity Ads is supported: True\n[ads] shown\nPlayed\n", Printed);
    }
}
