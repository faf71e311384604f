// The start: does the Unity player's part. Scene builds what the game's scene holds and is level 0;
// Main reads one tap a line from stdin, runs at least one frame for it and prints a status line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>Starts the player with this scene as level 0 and runs the first frame.</summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.levels.Add(Build);
        Engine.Open(0);
        Engine.Frame();
    }

    /// <summary>The scene: the main camera with GUI and State, each GUI field wired to an object.</summary>
    public static void Build()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        GUI gui = camera.AddComponent<GUI>();
        State state = camera.AddComponent<State>();
        foreach (FieldInfo field in typeof(GUI).GetFields())
        {
            string name = field.Name == "ClickAudio" ? "ClickSound" : field.Name;
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(gui, new Sprite { name = name });
            }
            else if (field.FieldType == typeof(GameObject))
            {
                GameObject gameObject = new GameObject(name);
                if (name.Contains("Sound") || name.Contains("Audio"))
                {
                    gameObject.AddComponent<AudioSource>();
                }
                if (name.StartsWith("background"))
                {
                    gameObject.AddComponent<Animator>();
                }
                field.SetValue(gui, gameObject);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(gui, new GameObject(name).AddComponent(field.FieldType));
            }
        }
        // The sound buttons' icons: child 0 in settings, child 1 in the menu.
        Child<Image>(gui.SettingsSound.gameObject, "Icon");
        Child<Image>(gui.MenuSound.gameObject, "Label");
        Child<Image>(gui.MenuSound.gameObject, "Icon");
        // The bird shop's entries: a price, and the bird, lock and selection images.
        gui.Playerbird = Enumerable.Range(1, 8).Select(i =>
        {
            GameObject entry = new GameObject("Bird" + i);
            entry.AddComponent<Button>();
            Child<Image>(entry, "Bird");
            Child<Image>(entry, "Lock");
            Child<Image>(entry, "Select");
            Child<Text>(entry, "Price");
            return entry;
        }).ToArray();
        new GameObject("Moon").AddComponent<SpriteRenderer>();
        new GameObject("Clouds").AddComponent<MeshRenderer>();
        new GameObject("BgCorners");
        new GameObject("cloudbg");
        new GameObject("CanvasTop");
        state.settings = new GameObject("SettingsPanel");
        state.settings.AddComponent<Animator>();
        state.birds = new GameObject("BirdsPanel");
        state.birds.AddComponent<Animator>();
        new GameObject("DB").AddComponent<DB>();
        new GameObject("PlayService").AddComponent<PlayService>();
        new GameObject("Purchaser").AddComponent<Purchaser>();
        new GameObject("Saw").AddComponent<SawMovement>().speed = 60;
    }

    static void Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject child = new GameObject(name);
        child.AddComponent<T>();
        child.transform.SetParent(parent.transform, false);
    }

    /// <summary>
    /// One line of input: "Component.Method [object]" taps that button (the named object's matching
    /// component is passed), "escape" presses the back key, "ok" / "cancel" answer the alert,
    /// "wait S" runs S seconds of frames.
    /// </summary>
    public static void Tap(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "wait")
        {
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        if (command == "escape")
        {
            Engine.Press(KeyCode.Escape);
        }
        else if (command == "ok" || command == "cancel")
        {
            AdsHelper.Instance.Answer(command == "ok");
        }
        else if (command.Contains('.'))
        {
            string[] parts = command.Split('.');
            Type type = typeof(GUI).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
            UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no " + parts[0] + " in the scene");
            MethodInfo method = type.GetMethod(parts[1]) ?? throw new ArgumentException("no button " + command);
            object[] arguments = method.GetParameters()
                .Select((p, i) => (object)GameObject.Find(words[i + 1]).GetComponent(p.ParameterType)).ToArray();
            method.Invoke(target, arguments);
        }
        else if (command != "")
        {
            throw new ArgumentException("unknown tap " + command);
        }
        Engine.Frame();
    }

    public static string Status()
    {
        DB db = DB.Instance;
        return "state=" + Camera.main.GetComponent<State>().state + " score=" + Camera.main.GetComponent<GUI>().score
            + " best=" + db.BestScore + " coins=" + db.TotalCoins + " owned=" + string.Join(",", db.birdbought)
            + " bird=" + db.BirdCount + " sound=" + (db.isSoundOn ? "on" : "off");
    }
}

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scene.Start();
        Console.WriteLine(Scene.Status());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Scene.Tap(line);
            }
            catch (Exception e)
            {
                // As the engine does, a failing tap is reported and the game goes on.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Console.WriteLine(Scene.Status());
        }
    }
}
