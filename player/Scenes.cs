// The scenes, as Unity's scene files and inspector would hold them: each builder creates the
// objects that the scripts look up, by the names they use, with plain placeholder values.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code. The names given to Make are the ones that GameObject.Find and the
/// host's commands look for, so renaming one here breaks those lookups.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program.Start calls this before it loads the splash. SceneManager.LoadPending later destroys
    /// the roots not kept on load, looks up the builder by scene name, and then runs Awake on what
    /// it built.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders["Splash"] = Splash;
        SceneManager.builders["LoadingMenu"] = () => Make("DemoScript").AddComponent<DemoScript>().scene = "MainMenu";
        SceneManager.builders["MainMenu"] = MainMenu;
        SceneManager.builders["Loading"] = () => Make("Loading").AddComponent<Loading>();
        SceneManager.builders["MainGame"] = MainGame;
        SceneManager.builders["LevelCompleted"] = () => Make("LevelCompleted").AddComponent<LevelCompleted>().currentGems = Label("EarnedGems", null);
        SceneManager.builders["LevelFailed"] = () => Make("LevelFailed").AddComponent<LevelFailed>();
    }

    static void Splash()
    {
        Make("SplashManager").AddComponent<SplashManager>();
        Managers();
        Make("AdsInappManager").AddComponent<AdsInappManager>();
    }

    /// <summary>
    /// The managers that live across scenes; the copies in a later scene remove themselves.
    /// </summary>
    static void Managers()
    {
        Make("GlobalGameObject").AddComponent<GlobalGameObject>();
        // Clip lengths are seconds. After Song1 plays, AudioSource.isPlaying stays true until
        // realtimeSinceStartup passes the play time plus 95. At 64 frames a second that is 6080
        // frames.
        GameObject music = Make("MusicManager");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().songs = new[] { Clip("Song1", 95), Clip("Song2", 120), Clip("Song3", 80) };
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>().soundToPlay = Clip("click", 0.2f);
        PopUpManager popUps = Make("PopupManager").AddComponent<PopUpManager>();
        // The canvas starts inactive. Because activeInHierarchy checks parents, its heading,
        // message and three buttons stay invisible to GameObject.Find and FindObjectsOfType until
        // the canvas is activated.
        GameObject canvas = Make("PopUpCanvas", popUps.gameObject, false);
        popUps.popUpCanvas = canvas;
        popUps.popUpHeadingText = Label("Heading", canvas);
        popUps.popUpMessageText = Label("Message", canvas);
        // The buttons are bare Image components; the host's click command calls methods by name on
        // scripts instead.
        popUps.okButton = Make("OK", canvas).AddComponent<Image>();
        popUps.appQuitYesButton = Make("Yes", canvas).AddComponent<Image>();
        popUps.appQuitNoButton = Make("No", canvas).AddComponent<Image>();
    }

    static void MainMenu()
    {
        Managers();
        Make("CrossPromotion").AddComponent<CrossPromotion>();
        Make("Store").AddComponent<Store>();
        MainMenuUIManager menu = Make("MainMenuUIManager").AddComponent<MainMenuUIManager>();
        menu.mainMenu = Make("MainMenuPanel");
        // Only the main menu panel starts active, so the select panel and everything under it are
        // skipped by lookups until the panel is turned on.
        menu.selectLevel = Make("SelectLevelPanel", null, false);
        menu.levelGameObjects = new GameObject[20];
        menu.locks = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            // The first page of the select shows levels 1 to 3.
            menu.levelGameObjects[i] = Make("Level" + (i + 1), menu.selectLevel, i < 3);
            menu.levelGameObjects[i].AddComponent<Text>();
            menu.locks[i] = Make("Lock" + (i + 1), menu.levelGameObjects[i]);
            // All twenty cost labels share the name levelCost, so GameObject.Find returns only the
            // first active one, in creation order.
            Label("levelCost", menu.locks[i]);
        }
        menu.forwardArrow = Make("ForwardArrow", menu.selectLevel);
        menu.previousArrow = Make("PreviousArrow", menu.selectLevel);
        menu.currentGems = Label("CurrentGems", null);
        menu.bucksSpentAudio = Clip("bucksSpent", 1);
        menu.clickSound = Clip("click", 0.2f);
    }

    static void MainGame()
    {
        // The host's trigger, collide, leave and show commands find the ball by the name Sphere.
        // Show reads its Rigidbody's velocity, and trigger passes its Collider.
        GameObject ball = Make("Sphere");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<BallMovement>();
        ball.AddComponent<BallRotate>();
        Make("Terrain");
        GameObject levels = Make("Levels");
        for (int n = 1; n <= 20; n++)
        {
            // Every level starts inactive. Levels, each level and its Gems all sit at the origin,
            // so the local positions below equal world positions.
            GameObject level = Make("Level_" + n, levels, false);
            GameObject gems = Make("Gems", level);
            for (int g = 1; g <= 3; g++)
            {
                // Gem g sits at (g, 0.5, 4g): Gem1 at (1, 0.5, 4), Gem2 at (2, 0.5, 8) and Gem3 at
                // (3, 0.5, 12). The checkpoint is further on at z 16.
                Make("Gem" + g, gems, true, new Vector3(g, 0.5f, 4 * g)).AddComponent<GemLogic>();
            }
            Make("SpawnPoint", level, true, new Vector3(0, 1, 0));
            Make("Checkpoint", level, true, new Vector3(0, 0.5f, 16)).AddComponent<CheckpointManager>();
            Make("Ground", level);
        }
        GameObject scriptManager = Make("ScriptManager");
        GameLogic logic = scriptManager.AddComponent<GameLogic>();
        logic.ball = ball;
        logic.levelsContainer = levels;
        // Twenty angles 15 degrees apart: 0, 15, 30, up to 285.
        logic.yAngles = Enumerable.Range(0, 20).Select(i => i * 15f).ToArray();
        logic.gemPickupSound = new[] { Clip("gem1", 0.5f), Clip("gem2", 0.5f) };
        logic.clickSound = Clip("click", 0.2f);
        logic.popUp = Make("RevivePopUp", null, false);
        Label("ReviveMessage", logic.popUp).text = "Continue for 5 gems?";
        MainGameUIManager ui = scriptManager.AddComponent<MainGameUIManager>();
        ui.pauseCanvas = Make("PauseCanvas", null, false);
        Label("PauseMessage", ui.pauseCanvas).text = "Paused";
        ui.gemText = Label("GemText", null);
    }

    /// <summary>
    /// The constructor appends to GameObject.all, so the order of calls here fixes the order in
    /// which Find and FindObjectsOfType return objects. The parent is set before localPosition, so
    /// the position is relative to the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, Vector3 position = default)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.transform.localPosition = position;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }
}
