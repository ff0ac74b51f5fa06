// The host's part: the two scenes, built in code as the engine would load them from their files.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order sets the build indexes: Menu is 0 and Game is 1, which LoadScene(int) and
    /// LoadSceneAsync use.
    /// </summary>
    public static void Register() => SceneManager.Register(("Menu", Menu), ("Game", Game));

    public static void Menu()
    {
        Place("Main Camera").AddComponent<Camera>();
        GameObject menu = Place("Menu");
        mainMenu main = menu.AddComponent<mainMenu>();
        main.musicBox = Place("Music").AddComponent<Toggle>().gameObject;
        main.vibrationBox = Place("Vibration").AddComponent<Toggle>().gameObject;
        LoadingSlider loading = menu.AddComponent<LoadingSlider>();
        loading.loadingPanel = Place("LoadingPanel");
        loading.loadingSlider = Place("Slider", 0, 0, loading.loadingPanel).AddComponent<Slider>();
        loading.loadingText = Label("Text", "", loading.loadingPanel);
        // The panel is hidden only after its children are placed under it; while it is hidden,
        // they are neither found nor updated, since activeInHierarchy checks the parent.
        loading.loadingPanel.SetActive(false);
        menu.AddComponent<AdMobManager>();
        menu.AddComponent<AdScript>();
        menu.AddComponent<adManager>();
    }

    public static void Game()
    {
        Place("Main Camera").AddComponent<Camera>();
        GameObject player = Sprite("Player", 0, -3);
        player.AddComponent<Rigidbody2D>();
        // A trigger collider: any overlap with the player sends OnTriggerEnter2D to both sides
        // instead of OnCollisionEnter2D.
        player.AddComponent<Collider2D>().isTrigger = true;
        PlayerMovement pm = player.AddComponent<PlayerMovement>();
        pm.initializer = Place("Joystick", 0, -3);
        pm.initializer.AddComponent<Rigidbody2D>();
        Initiator initiator = pm.initializer.AddComponent<Initiator>();
        initiator.outerCircle = Sprite("Outer").transform;
        initiator.innerCircle = Sprite("Inner").transform;
        initiator.outerCircle.GetComponent<SpriteRenderer>().enabled = initiator.innerCircle.GetComponent<SpriteRenderer>().enabled = false;
        // Echo and Ball are prefabs made outside the scene: they never run or collide and serve
        // only to be cloned.
        pm.echo = Sprite("Echo", 0, 0, false);
        GameObject splash = Place("Splash");
        pm.ps = splash.AddComponent<ParticleSystem>();
        pm.splashSound = splash.AddComponent<AudioSource>();
        pm.score = Label("Score", "SCORE  0");
        pm.gameOver = Label("GameOver", "GAME OVER").gameObject;

        DisturbanceInstantiate spawner = Place("Spawner").AddComponent<DisturbanceInstantiate>();
        spawner.balls = Sprite("Ball", 0, 0, false);
        spawner.balls.tag = "Enemy";
        spawner.balls.AddComponent<Rigidbody2D>();
        // With the player's default radius of 0.5, a ball counts as touching the player once their
        // centres are within 0.75.
        spawner.balls.AddComponent<Collider2D>().radius = 0.25f;
        spawner.balls.AddComponent<BouncingBall>();
        spawner.checkBalls = Place("Balls");
        spawner.pm = pm;
        spawner.go321 = Label("321", "3 2 1").gameObject;
        spawner.arrow = Label("Arrow", "->").gameObject;
        spawner.levelClearedImage = Label("LevelCleared", "LEVEL CLEARED").gameObject;
        spawner.time = Label("Timer", "").gameObject;

        spawner.tm = Place("Clock").AddComponent<TimeManager>();
        // The timer label is shared: the spawner holds its object and the clock writes its Text.
        spawner.tm.timeText = spawner.time.GetComponent<Text>();
        spawner.tm.gameover = pm.gameOver;
        spawner.tm.player = player;
        spawner.tm.arrow = spawner.arrow;
        spawner.tm.levelCleared = spawner.levelClearedImage;
        spawner.tm.replayButton = Label("Replay", "REPLAY").gameObject;

        Place("Pause").AddComponent<PauseManager>().pausePanel = Label("PausePanel", "PAUSED").gameObject;
        scoreManager scores = Place("Scores").AddComponent<scoreManager>();
        scores.highScore = Label("HighScore", "");
        scores.currentScore = pm.score;
        scores.pm = pm;
        Sprite("Pointer").AddComponent<spriteLooking>().pm = pm;
        // A wide circle whose top runs just below the screen.
        GameObject killZone = Place("KillZone", 0, -106);
        // A ball of radius 0.25 reaches it once its centre is within 100.25 of (0, -106), which on
        // the axis is y -5.75; the screen's bottom edge is y -5, as the camera sits at 0.
        killZone.AddComponent<Collider2D>().radius = 100;
        killZone.AddComponent<destroyBall>();
        // These are hidden last and by name, while GameObject.Find can still see them, since it
        // skips inactive objects; the fields set above keep their references.
        foreach (string hidden in new[] { "GameOver", "Arrow", "LevelCleared", "Replay", "PausePanel" }) GameObject.Find(hidden).SetActive(false);
    }

    static GameObject Place(string name, float x = 0, float y = 0, GameObject parent = null, bool inScene = true)
    {
        // Objects go straight into the current scene unless inScene is false, and components added
        // to them after that get Awake at once.
        var o = new GameObject(name, inScene);
        o.transform.position = new Vector3(x, y, 0);
        o.transform.parent = parent?.transform;
        return o;
    }

    static GameObject Sprite(string name, float x = 0, float y = 0, bool inScene = true)
    {
        GameObject o = Place(name, x, y, null, inScene);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    static Text Label(string name, string text, GameObject parent = null)
    {
        // Labels are Text components on their own objects, so callers can keep either the Text or
        // its gameObject.
        Text label = Place(name, 0, 0, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
