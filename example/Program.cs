// Does the engine's part of running the game: builds each scene's objects as its scene file would, runs the frames,
// and passes on the player's clicks and trigger contacts, read as commands from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loads the scene named by the first argument, or MainMenu, then treats each line of standard
    /// input as one command until input ends; a command that throws prints its message and the loop
    /// moves on.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
    }

    public static void Start(string scene)
    {
        // Builder must be set before Load, because Load clears the object list and then calls
        // Builder to fill it; no frame runs until a wait command.
        Engine.Builder = Build;
        Engine.Load(scene);
    }

    // The object of that name, active or not
    public static GameObject Find(string name)
    {
        // Searches the full object list, unlike GameObject.Find, which skips inactive objects; the
        // first of that name in creation order wins, and null comes back once a Destroy has taken
        // effect at the end of a frame.
        return GameObject.scene.Find(g => g.name == name);
    }

    public static void Run(string line)
    {
        // At most four parts, so the text after a method name stays one argument with its spaces:
        // "call GameManager Instruction_2 Find the key" gives word[3] = "Find the key".
        var word = line.Split(' ', 4);
        switch (word[0])
        {
            case "wait":
                // Runs one 1/60 s frame per step, for the seconds times 60, rounded: "wait 0.1"
                // runs 6 frames, "wait 10.5" runs 630, and anything under 1/120 s runs none.
                for (int i = 0; i < Math.Round(float.Parse(word[1]) * 60); i++)
                    Engine.Frame(1 / 60f);
                break;
            case "call":
                Call(word);
                break;
            case "enter":
                // The second name is looked up first, and only the first object's behaviours get
                // OnTriggerEnter, with the second object's Collider (null if it has none); if
                // either name is unknown, nothing is sent.
                var other = Found(word[2]);
                if (other != null)
                    Found(word[1])?.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                break;
            case "show":
                foreach (var go in GameObject.scene)
                    if (go.transform.parent == null)
                        Show(go.transform, "");
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    static GameObject Found(string name)
    {
        var go = Find(name);
        if (go == null)
            Console.WriteLine("No object named " + name);
        return go;
    }

    // A public method of the object or of one of its components, with the rest of the line as its argument
    static void Call(string[] word)
    {
        var go = Found(word[1]);
        if (go == null)
            return;
        var targets = new List<object> { go };
        targets.AddRange(go.components);
        foreach (var target in targets)
            foreach (var method in target.GetType().GetMethods())
                if (method.Name == word[2] && method.GetParameters().Length == word.Length - 3)
                {
                    // The text is converted to the parameter's type, so "SetActive false" passes
                    // the bool false; text that does not convert throws, and Main prints the
                    // error.
                    var args = word.Length > 3 ? new[] { Convert.ChangeType(word[3], method.GetParameters()[0].ParameterType) } : null;
                    method.Invoke(target, args);
                    return;
                }
        Console.WriteLine("No method " + word[2] + " on " + word[1]);
    }

    static void Show(Transform t, string indent)
    {
        // Only the object's own flag is checked, but returning here also skips every child below
        // it.
        if (!t.gameObject.activeSelf)
            return;
        Console.Write(indent + t.gameObject.name + ":");
        foreach (var c in t.gameObject.components)
            Console.Write(" " + c.GetType().Name + State(c));
        Console.WriteLine();
        foreach (var child in t.children)
            Show(child, indent + "  ");
    }

    /// <summary>
    /// Adds a short state after known component types: a CanvasGroup at alpha 0.5 prints " alpha
    /// 0.5" and one at 1 prints " alpha 1"; any other type adds nothing.
    /// </summary>
    static string State(Component c) => c switch
    {
        Transform t => " facing " + t.forward,
        Text t => " \"" + t.text + "\"",
        Button b => " interactable " + b.interactable,
        Image i => " enabled " + i.enabled,
        AudioSource a => " playing " + a.isPlaying,
        CanvasGroup g => " alpha " + g.alpha.ToString("0.##"),
        Animator a => " Move " + a.GetBool("Move") + " Dead " + a.GetBool("Dead"),
        NavMeshAgent n => " destination " + n.destination,
        _ => ""
    };

    static void Build(string scene)
    {
        // Every scene other than MainMenu gets the same level objects; the level number only
        // reaches the game through the build index that Engine.Load takes from the name.
        if (scene == "MainMenu")
            BuildMenu();
        else
            BuildLevel();
    }

    static GameObject Add(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set before SetActive so that the active check takes the parent into
        // account; AddComponent sends OnEnable only on objects that are active in the hierarchy,
        // so scripts on objects built inactive wait for SetActive(true).
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    // An object that takes part in trigger contacts
    static GameObject Body(string name, string tag = "Untagged", GameObject parent = null)
    {
        var go = Add(name, parent);
        go.tag = tag;
        go.AddComponent<Collider>();
        return go;
    }

    static void BuildMenu()
    {
        var fading = Add("Fading");
        fading.AddComponent<Fading>().overlay = fading.AddComponent<CanvasGroup>();
        // Built inactive, so its behaviours get neither OnEnable nor Start until it is shown;
        // Level1 to Level8 fill LevelsImage at indexes 0 to 7.
        var selection = Add("LevelSelection", null, false);
        var levels = selection.AddComponent<LevelSelection>();
        levels.Fading = fading;
        levels.LevelsImage = new GameObject[8];
        for (int i = 1; i <= 8; i++)
        {
            levels.LevelsImage[i - 1] = Add("Level" + i, selection);
            levels.LevelsImage[i - 1].AddComponent<Button>();
        }
        levels.playButton = Add("PlayButton", selection, false);
        levels.playButton.AddComponent<Button>();
        levels.txt = Add("Locked", selection, false);
        levels.txt.AddComponent<Text>().text = "This level is locked";
        var menu = Add("SceneManager").AddComponent<MainMenuSceneManager>();
        menu.Fading = fading;
        menu.CALVAVEXSplash = Add("Splash");
        menu.loadingGO = Add("Loading");
        menu.mainMenuGO = Add("MainMenu");
        menu.levelSelectionGO = selection;
        menu.EasyTweenGOs = new GameObject[0];
    }

    static void BuildLevel()
    {
        var canvas = Add("UIElementsCanvas");
        var manager = Add("GameManager", canvas);
        manager.AddComponent<GameManager>();
        var level = manager.AddComponent<ManageScene>();
        manager.AddComponent<AudioManager>().Alarm = manager.AddComponent<AudioSource>();
        var instruction = Add("Instruction", canvas);
        instruction.AddComponent<Image>();
        Add("Text", instruction).AddComponent<Text>();
        var panel = Add("InstructionPanel", canvas);
        var message = Add("Message", panel);
        message.AddComponent<Text>();
        message.AddComponent<AudioSource>();
        message.AddComponent<InstructionText>();
        Add("Play", panel).AddComponent<Button>();
        var fps = Add("FPS", canvas);
        fps.AddComponent<FPSDisplay>().DisplayText = fps.AddComponent<Text>();
        level.TipsPanel = Add("TipsPanel", canvas, false);
        level.TipsText = Add("TipsText", level.TipsPanel).AddComponent<Text>();
        level.InventoryPanel = Add("InventoryPanel", canvas, false);
        level.GameOverPanel = Add("GameOverPanel", canvas, false);
        level.ExitPoint = Add("ExitPoint", null, false);
        // The handler has its own Collider but no tag; its root is Player, so a script that tests
        // the root's tag, as ObjectPickup does, treats it as the player; it also holds the Sword.
        var handler = Body("handler@weaponName", parent: Body("Player", "Player"));
        Add("Sword", handler);
        Body("Hints").AddComponent<HintsTrigger>().TipsInstructions = "Hide from the guards' sight";
        Body("Inventory").AddComponent<InventoryTrigger>();
        Body("Gate").AddComponent<Gate>();
        var goat = Body("Goat");
        goat.AddComponent<Animator>();
        goat.AddComponent<NavMeshAgent>();
        goat.AddComponent<Goat>().Locations = new[] { Point("PointA", 0, 10), Point("PointB", 10, 10) };
        for (int i = 1; i <= 6; i++)
            Body("Rock" + i, "Rock").AddComponent<ObjectPickup>();
        // With the enemy at (3, 0, 4), an object at the origin that looks at it faces (3, 0, 4)
        // divided by its length 5, which is (0.6, 0, 0.8).
        Body("Enemy", "Enemy").transform.position = new Vector3(3, 0, 4);
        Body("BladeRange").AddComponent<BladeRange>();
        Add("Slash", null, false).AddComponent<vDestroyGameObject>().delay = 1;
    }

    static GameObject Point(string name, float x, float z)
    {
        var point = Body(name, "Destination");
        point.AddComponent<GoatDestination>();
        point.transform.position = new Vector3(x, 0, z);
        return point;
    }
}
