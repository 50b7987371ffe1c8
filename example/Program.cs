// The host: it plays Unity's part for the game. It builds the two scenes and the block prefabs,
// runs the frames at 60 a second, and turns typed lines into key presses, button clicks and popup
// answers. Tests use its scene builders and commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// One frame lasts a sixtieth of a second, and "wait" turns seconds into frames at that rate:
    /// "wait 1.5" runs 90 frames.
    /// </summary>
    public const float FrameTime = 1f / 60;

    public static void Main(string[] args)
    {
        // PlayerPrefs are read from this file now and rewritten on every set, so the values one
        // run stores are there in the next.
        Host.UsePrefsFile("playerprefs.txt");
        // "ios" anywhere among the arguments selects the iPhone platform; any other arguments, or
        // none, select Android.
        Setup(args.Contains("ios") ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android);
        // The first frame runs the splash scene's Start methods before the first status line is
        // printed.
        Host.Frame(FrameTime);
        Console.WriteLine(Status());
        string line;
        // Input ends at end of stream, or once Application.Quit has set Host.quit during a frame.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.WriteLine(Status());
        }
    }

    /// <summary>Registers the scenes and prefabs, and loads SplashScene.</summary>
    public static void Setup(RuntimePlatform platform)
    {
        Host.SetPlatform(platform);
        for (int n = 1; n <= 9; n++)
        {
            // Block n has n cells centred on its position; the plain prefabs are block1 to block9.
            Host.AddPrefab("block" + n, Block(n, 0));
            // The regrown block: the table in FallingCubesController places it so that it covers
            // the old cells and the new one.
            if (n > 1) Host.AddPrefab("block" + n + " 1", Block(n, n == 6 ? -1.5f : 0.5f));
        }
        Host.AddScene("SplashScene", SplashScene);
        Host.AddScene("GameScene", GameScene);
        Host.LoadScene("SplashScene");
    }

    static GameObject Make(string name, GameObject parent)
    {
        var go = new GameObject(name);
        // Only a child gets its local position and scale reset, so it sits on its parent's origin
        // at the parent's scale; a root keeps what the GameObject constructor gives it.
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(0, 0);
            go.transform.localScale = new Vector3(1, 1, 1);
        }
        return go;
    }

    /// <summary>N cells in a row at half scale, with their centre at the block's position plus shift cells.</summary>
    static GameObject Block(int n, float shift)
    {
        GameObject block = Make("block" + n, null);
        // At half scale each cell is half a world unit wide, and the collider's bounds are scaled
        // the same way: block9 spans 4.5 units.
        block.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        BoxCollider2D collider = block.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(n, 1);
        collider.offset = new Vector2(shift, 0);
        // Blocks() below finds blocks through this component, so every block carries one, disabled
        // at first.
        block.AddComponent<BlockFallingApart>().enabled = false;
        for (int i = 0; i < n; i++)
        {
            GameObject cell = Make("cell" + i, block);
            // Cell i sits at i - (n - 1) / 2 + shift: for block3 with shift 0.5 that gives -0.5,
            // 0.5 and 1.5, and for block6 with shift -1.5 it gives -4 to 1.
            cell.transform.localPosition = new Vector3(i - (n - 1) / 2f + shift, 0);
            cell.AddComponent<BoxCollider2D>();
        }
        return block;
    }

    static GameObject Backgrounds(GameObject parent)
    {
        // There are three layers, Background1 to Background3, each holding two sprites. The parent
        // is returned so that the caller can add its changer component in the same expression.
        for (int i = 1; i <= 3; i++)
        {
            GameObject layer = Make("Background" + i, parent);
            for (int j = 0; j < 2; j++) Make("Sprite" + j, layer).AddComponent<SpriteRenderer>();
        }
        return parent;
    }

    static void SplashScene()
    {
        Make("ColorGenerator", null).AddComponent<ColorGenerator>();
        Backgrounds(Make("SplashBackground", null)).AddComponent<ChangeSplashBackground>();
        Make("SplashSceneController", null).AddComponent<SplashSceneController>();
        Make("RatingMgr", null).AddComponent<RatingMgr>();
    }

    static UILabel Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<UILabel>();
    }

    static void GameScene()
    {
        GameObject camera = Make("Main Camera", null);
        camera.AddComponent<Camera>().orthographicSize = 5;
        GameObject player = Make("Player", null);
        player.AddComponent<SwipeHandler>();
        GameObject background = Backgrounds(Make("Background", null));
        background.AddComponent<ChangeBackground>().background = background;
        // The starting block is a copy of the block9 prefab, taken from Resources as the other
        // blocks are.
        var initialBlock = (GameObject)Object.Instantiate(Resources.Load("block9"), new Vector3(0.1f, -4.49f), Quaternion.identity);
        GameObject scoreObj = Make("scoreObj", null);
        GameObject endGamePanel = Make("endGamePanel", null);

        GameObject audio = Make("AudioController", null);
        audio.AddComponent<AudioSource>();
        AudioController audioController = audio.AddComponent<AudioController>();
        // Sixteen note clips, note0 to note15, make up the scale that AudioController plays from.
        audioController.doremi = Enumerable.Range(0, 16).Select(i => new AudioClip { name = "note" + i }).ToList();
        audioController.blockFall = new AudioClip { name = "blockFall" };
        audioController.friction = new AudioClip { name = "friction" };

        GameObject ads = Make("AdvertisementController", null);
        ads.AddComponent<AdvertisementController>();
        Make("UIController", null).AddComponent<UIController>();
        Make("GameServiceManager", null).AddComponent<GameServiceManager>();
        GameObject saved = Make("SavedGamesMgr", null);
        saved.AddComponent<CloudDataReceiver>();
        // SavedGamesMgr sends its messages to its own object, where CloudDataReceiver counts them.
        saved.AddComponent<SavedGamesMgr>().MessageTarget = saved;

        FallingCubesController game = Make("FallingCubesController", null).AddComponent<FallingCubesController>();
        game.camerac = camera;
        game.scoreText = Label("Score", scoreObj);
        game.lblLastScore = Label("LastScore", endGamePanel);
        game.lblBestScore = Label("BestScore", endGamePanel);
        game.advertisementController = ads;
        game.endGamePanel = endGamePanel;
        game.scoreObj = scoreObj;
        game.audioController = audio;
        game.player = player;
        game.initialBlock = initialBlock;
    }

    /// <summary>Runs one typed line, then one frame (a wait runs its seconds of frames).</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line does nothing at all, not even a frame.
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // The seconds are rounded to whole frames: 0.01 gives 1 frame, and 0 or a
                    // negative value gives none. Wait returns here, so it skips the frame at the
                    // end.
                    int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                    for (int i = 0; i < frames; i++) Host.Frame(FrameTime);
                    return;
                case "space": Host.Press(KeyCode.Space); break;
                case "back": Host.Press(KeyCode.Escape); break;
                // The word, uppercased, names the MNDialogResult value, so "yes" gives YES.
                case "yes": case "no": case "rated": case "remind": case "declined":
                    if (!MNPopup.Answer((MNDialogResult)Enum.Parse(typeof(MNDialogResult), words[0].ToUpperInvariant())))
                        Console.WriteLine("No popup is open.");
                    break;
                case "play": Click<SplashSceneController>(s => s.onPlayButtonClick()); break;
                case "restart": Click<UIController>(u => u.OnRestartButtonClick()); break;
                case "rate":
                    // In GameScene the rate button belongs to UIController; elsewhere it goes to
                    // the splash scene's RatingMgr.
                    if (Find<UIController>() != null) Click<UIController>(u => u.OnRateButtonClick());
                    else Click<RatingMgr>(r => r.OnRateButtonClick());
                    break;
                case "share": Click<UIController>(u => u.OnShareButtonClick()); break;
                case "leaderboard": Click<GameServiceManager>(g => g.showLeaderboard()); break;
                case "mute": Click<AudioController>(a => a.mute()); break;
                case "unmute": Click<AudioController>(a => a.unmute()); break;
                // A missing key or value raises IndexOutOfRangeException inside the click. That
                // only happens when a SavedGamesMgr is found, and it ends in the usage line.
                case "save": Click<SavedGamesMgr>(s => s.put(words[1], words[2])); break;
                case "load": Click<SavedGamesMgr>(s => s.get(words[1])); break;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("Usage: wait S | save KEY VALUE | load KEY");
        }
        // Every command except wait and a blank line runs one frame, an unknown one too.
        Host.Frame(FrameTime);
        // Their scene loads at the end of the frame: one more frame starts it.
        if (words[0] == "play" || words[0] == "restart") Host.Frame(FrameTime);
    }

    static void Click<T>(Action<T> click) where T : Component
    {
        T target = Find<T>();
        // A command aimed at a component the current scene lacks only prints this message.
        if (target == null) Console.WriteLine("No " + typeof(T).Name + " in " + Host.scene + ".");
        else click(target);
    }

    public static T Find<T>() where T : Component
    {
        return ((T[])Object.FindObjectsOfType(typeof(T))).FirstOrDefault();
    }

    /// <summary>The blocks in the scene, oldest first.</summary>
    static IEnumerable<GameObject> Blocks()
    {
        return ((BlockFallingApart[])Object.FindObjectsOfType(typeof(BlockFallingApart))).Select(b => b.gameObject);
    }

    static bool IsMoving(GameObject block)
    {
        LeftDiscreteMove left = block.GetComponent<LeftDiscreteMove>();
        RightDiscreteMove right = block.GetComponent<RightDiscreteMove>();
        // A block counts as moving while either move component is enabled; a block without both is
        // at rest.
        return (left != null && left.enabled) || (right != null && right.enabled);
    }

    /// <summary>
    /// Of all moving blocks, the newest is taken.
    /// </summary>
    public static GameObject MovingBlock() { return Blocks().LastOrDefault(IsMoving); }

    /// <summary>The highest block at rest, the newest where two share a row.</summary>
    public static GameObject TowerTop() { return Blocks().Where(b => !IsMoving(b)).OrderBy(b => Math.Round(b.transform.position.y, 2)).LastOrDefault(); }

    /// <summary>The middle of the block's cells, which trims and the regrown prefabs move off its position.</summary>
    public static float CellsX(GameObject block)
    {
        Transform t = block.transform;
        // The midpoint of the first and last cells: for the regrown block3 above, at x 0 with
        // scale 0.5, the cells lie at -0.25 and 0.75, which gives 0.25. A block with no cells
        // falls back to its position.
        return t.childCount == 0 ? t.position.x : (t.GetChild(0).position.x + t.GetChild(t.childCount - 1).position.x) / 2;
    }

    static string Describe(GameObject block)
    {
        // Two decimals in the invariant culture, as in "x 0.25 cells 3".
        return "x " + CellsX(block).ToString("0.00", CultureInfo.InvariantCulture) + " cells " + block.transform.childCount;
    }

    public static string Status()
    {
        // The scene name always comes first. The game's parts are added only where a
        // FallingCubesController exists, which is GameScene.
        var parts = new List<string> { Host.scene };
        FallingCubesController game = Find<FallingCubesController>();
        if (game != null)
        {
            parts.Add("score " + game.scoreText.text);
            GameObject top = TowerTop(), moving = MovingBlock();
            // The count covers the blocks at rest only, not the moving one.
            if (top != null) parts.Add("tower " + Blocks().Count(b => !IsMoving(b)) + " blocks, top " + Describe(top));
            if (moving != null) parts.Add("moving " + Describe(moving));
            if (game.endGamePanel.activeSelf) parts.Add("end panel: last " + game.lblLastScore.text + ", best " + game.lblBestScore.text);
        }
        // Parts are joined with " | ", for example "GameScene | score 3 | tower 4 blocks, top x
        // 0.25 cells 3".
        return string.Join(" | ", parts);
    }
}

/// <summary>The target of SavedGamesMgr's CloudDataLoad message in GameScene.</summary>
public class CloudDataReceiver : MonoBehaviour
{
    /// <summary>
    /// The number of CloudDataLoad messages this object has received.
    /// </summary>
    public int loads;

    void CloudDataLoad()
    {
        loads++;
        Debug.Log("CloudDataLoad received");
    }
}
