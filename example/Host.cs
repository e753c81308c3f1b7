// The engine's part, done by hand: builds each scene's objects in code, calls Awake, Start and
// Update, and turns typed lines into button presses. After each command it prints what changed.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    /// <summary>
    /// Keys are an object's name or "name.property", plus the global keys and "pref " keys that
    /// Look adds. Print compares the next snapshot against these values, and the tests read them
    /// through Saw.
    /// </summary>
    public readonly Dictionary<string, string> state = new Dictionary<string, string>();     // What the player sees
    public string scene;
    MonoBehaviour script;       // The scene's script, whose public methods are its buttons
    /// <summary>
    /// Holds each object made through Obj for the open scene, and only those. Look reports nothing
    /// else, and the next Open drops their keys from state.
    /// </summary>
    readonly List<GameObject> wired = new List<GameObject>();
    /// <summary>
    /// Counts hits over the whole launch, so each thing lands at its own spot. The first Hit puts
    /// it at z 100 + 10 * 1 = 110, the second at 120.
    /// </summary>
    int hits;

    public Host()
    {
        // These engine values are statics, so they outlive a Host. Each test builds a new Host,
        // and without this reset a test would start paused, muted or quit.
        Time.timeScale = 1f;        // A new launch
        AudioListener.volume = 1f;
        Application.quit = false;
        Open("MainMenu");
        Print();
    }

    public void Do(string line)     // One command: a button, "wait N" or "hit TAG"
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words[0] == "wait")
            {
                // The bound is worked out again on each pass, and each frame is 0.1 s of unscaled
                // time. "wait 4" runs 40 frames, and "wait 0.25" runs 3, since 0, 1 and 2 are
                // below 2.5.
                for (int i = 0; i < float.Parse(words[1]) * 10; i++)
                    Frame();
            }
            else
            {
                if (words[0] == "hit")
                    Hit(words[1]);
                else
                    Press(words[0], words.Length > 1 ? int.Parse(words[1]) : 0);
                // The press gets a frame of its own, so a LoadScene it makes is opened and Invokes
                // due at once are run before Print.
                Frame();
            }
        }
        catch (Exception e)
        {
            // Scripts are called through MethodInfo.Invoke, which wraps what they throw in a
            // TargetInvocationException. The inner one carries the script's own message. A missing
            // number after "wait" or "hit" ends up here as an index error.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
        if (!Application.quit)
            Print();
    }

    void Press(string button, int number)
    {
        // With DeclaredOnly, MonoBehaviour's own public methods such as Invoke or StartCoroutine
        // can't be pressed. Only methods declared on the scene's script count.
        MethodInfo method = script.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (method == null)
            throw new ArgumentException("no button " + button + " in " + scene);
        // A method with one parameter gets the typed number, or 0 if none was typed, as in
        // "SelectLevel 2". Methods with none get no arguments.
        method.Invoke(script, method.GetParameters().Length == 1 ? new object[] { number } : null);
    }

    void Hit(string tag)        // The player car drives into an object with that tag
    {
        // FindObjectsOfType skips hidden objects, and Level hides every car, so this finds only
        // the car the game has shown. With none shown, cars[0] throws and Do prints the error.
        var cars = (CollisionDestroy[])Object.FindObjectsOfType(typeof(CollisionDestroy));
        // The thing is made with new GameObject rather than Obj, so it is not in wired and never
        // printed. It still sits in GameObject.all until the next Open or a Destroy.
        var thing = new GameObject(tag) { tag = tag };
        thing.transform.position = new Vector3(0, 0, 100 + 10 * ++hits);
        Send(cars[0], "OnTriggerEnter", thing.AddComponent<Collider>());
    }

    void Frame()        // 0.1 s
    {
        // Scaled time follows timeScale. At 0.1 a frame moves the clock 0.01 s, and at 0 the clock
        // stands still, so nothing pending becomes due.
        Time.deltaTime = 0.1f * Time.timeScale;
        // Update is sent once per active script, for every script found at the start of the frame.
        foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
            Send(o, "Update");
        MonoBehaviour.RunDue();
        // This is a loop because opening "Loading" at once asks for MainScene. Awake or Start may
        // also ask for another scene.
        while (SceneManager.loading != null)
            Open(SceneManager.loading);
    }

    static void Send(object target, string message, params object[] args)      // Calls a script's message, if it has one
    {
        // NonPublic is included because messages such as CollisionDestroy.OnTriggerEnter are
        // private. A script without the message is skipped quietly.
        MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (method != null)
            method.Invoke(target, args.Length == 0 ? null : args);
    }

    void Open(string name)
    {
        // The request is cleared first, so a LoadScene made during this scene's Awake or Start is
        // seen as a new one.
        SceneManager.loading = null;
        // The old scene's objects and its waiting coroutines and Invokes must go before the new
        // ones are built. Otherwise old Updates and Invokes would still run.
        GameObject.all.Clear();
        MonoBehaviour.StopAll();
        // This leaves state, which the tests read, with only the new scene's objects besides the
        // global and pref keys. Saw on an old object's key then fails.
        foreach (GameObject go in wired)        // The old scene's objects are gone
            foreach (string key in new List<string>(state.Keys))
                if (key == go.name || key.StartsWith(go.name + "."))
                    state.Remove(key);
        wired.Clear();
        scene = name;
        Console.WriteLine("scene = " + name);
        if (name == "MainMenu")
            script = Shop();
        else if (name == "LevelSelection")
            script = Wire(Obj("LevelManger", true).AddComponent<LevelManger>());
        else if (name == "MainScene")
            script = Level();
        else
        {
            script = null;      // Loading: goes on to the free-mode level
            SceneManager.LoadScene("MainScene");
            return;
        }
        // The new objects' first values go into state before any message. Print then reports only
        // what Awake and Start changed, not every new object.
        Look(state, false);     // Only what Awake and Start change is news
        // Awake goes to every active script before any Start, and scripts on hidden objects get
        // neither.
        var scripts = Object.FindObjectsOfType(typeof(MonoBehaviour));
        foreach (Object o in scripts)
            Send(o, "Awake");
        foreach (Object o in scripts)
            Send(o, "Start");
    }

    InAppPurchase Shop()
    {
        GameObject shop = Obj("InAppPurchase", true);
        shop.AddComponent<AudioSource>();
        var s = Wire(shop.AddComponent<InAppPurchase>());
        // Each car is made hidden and gets its own shown spot object. The names get " GT"
        // appended, so Falcon shows as "Falcon GT".
        s.Cars = new[] { Car("Falcon", 0, 150, 0), Car("Viper", 400, 210, 10), Car("Titan", 1200, 270, 20) };
        return s;
    }

    InAppPurchase.IAP Car(string name, int price, float maxspeed, float x)
    {
        GameObject item = Obj(name, false);
        item.AddComponent<RCC_CarControllerV3>().maxspeed = maxspeed;
        Transform spot = Obj(name + " spot", true).transform;
        spot.position = new Vector3(x, 2, -6);
        // speed is maxspeed / 300, so the Falcon's 150 gives 0.5 and the Titan's 270 gives 0.9.
        // accelration and torque grow with x, so the Viper's x = 10 gives 0.7 and 0.6.
        return new InAppPurchase.IAP { item = item, name = name + " GT", price = price, playerPosition = spot,
            speed = maxspeed / 300, accelration = 0.5f + x / 50, carBreak = 0.6f, torque = 0.4f + x / 50, suspenssion = 0.7f };
    }

    GamePlay Level()
    {
        var g = Wire(Obj("GamePlay", true).AddComponent<GamePlay>());
        // Wire has already filled this field with a Transform, and only then is it placed at (-50,
        // 0, 0).
        g.freeModePlayerPosition.position = new Vector3(-50, 0, 0);
        // Wire made three cars named PlayerCars[0] to PlayerCars[2], all shown. Here they are
        // hidden, and the game shows the chosen one. CollisionDestroy links each car back to g, so
        // Hit reaches GamePlay.
        foreach (GameObject car in g.PlayerCars)
        {
            car.SetActive(false);
            car.AddComponent<Rigidbody>();
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<CollisionDestroy>().gamePlay = g;
        }
        // Two stages, matching LevelManger.totalLevels. Stage 2 spawns at z 10 * 2 = 20 and has a
        // 90 s timer and 5 rings.
        g._Levels = new[] { Stage(1, 60, 3), Stage(2, 90, 5) };
        return g;
    }

    GamePlay.Levels Stage(int n, float seconds, int rings)
    {
        Transform spawn = Obj("Level" + n + " spawn", true).transform;
        spawn.position = new Vector3(0, 0, 10 * n);
        return new GamePlay.Levels { levelToActivate = Obj("Level" + n, false), playerPosition = spawn,
            instructions = "Collect the " + rings + " rings and park", myTimer = seconds, totalRings = rings };
    }

    T Wire<T>(T s) where T : MonoBehaviour      // Every public field of the script gets an object named after it
    {
        // Fields of types not derived from UnityEngine.Object, such as ints, strings and the Cars
        // and _Levels arrays, are left alone. Object fields get a fresh object even if set before.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (!typeof(Object).IsAssignableFrom(t))
                continue;
            if (!f.FieldType.IsArray)
                f.SetValue(s, Make(t, f.Name));
            else
            {
                // An array keeps the length it already had if that was not zero; otherwise it gets
                // 3. Entries are named like "PlayerCars[1]".
                Array a = Array.CreateInstance(t, f.GetValue(s) is Array old && old.Length > 0 ? old.Length : 3);      // As many as the shop's cars
                for (int i = 0; i < a.Length; i++)
                    a.SetValue(Make(t, f.Name + "[" + i + "]"), i);
                f.SetValue(s, a);
            }
        }
        return s;
    }

    Object Make(Type t, string name)
    {
        if (t == typeof(GameObject))        // Panels and the slow-motion camera start hidden
            return Obj(name, !(name.Contains("pnl") || name.Contains("Pnl") || name.Contains("Canvas") || name == "NotEnough" || name == "BuyButton" || name == "slowMotionCamera"));
        if (t == typeof(Transform))
            return Obj(name, true).transform;
        if (typeof(Component).IsAssignableFrom(t))
        {
            GameObject go = Obj(name, true);
            if (t == typeof(Button))
                go.AddComponent<Image>();
            return go.AddComponent(t);
        }
        // The type needs a constructor without parameters. The object is named after the field, so
        // a sprite reads "volImg[0]" where it is shown.
        var o = (Object)Activator.CreateInstance(t);        // A clip or a sprite
        o.name = name;
        return o;
    }

    GameObject Obj(string name, bool shown)
    {
        var go = new GameObject(name);
        go.SetActive(shown);
        wired.Add(go);
        return go;
    }

    /// <summary>
    /// With all false only the scene's objects are read, which Open uses for its baseline. With
    /// true, the time scale, the car settings and every saved pref are added.
    /// </summary>
    void Look(Dictionary<string, string> into, bool all)
    {
        foreach (GameObject go in wired)
        {
            into[go.name] = go.activeSelf ? "shown" : "hidden";
            into[go.name + ".position"] = go.transform.position.ToString();
            foreach (Component c in go.components)
            {
                // When an object holds two components of one type, the later one's value wins,
                // since both write the same key.
                if (c is Text text) into[go.name + ".text"] = text.text;
                if (c is Button button) into[go.name + ".interactable"] = button.interactable.ToString();
                if (c is Image image) into[go.name + ".sprite"] = image.sprite == null ? "none" : image.sprite.name;
                if (c is Slider slider) into[go.name + ".value"] = slider.value.ToString();
                if (c is Rigidbody body) into[go.name + ".constraints"] = body.constraints.ToString();
                if (c is RCC_CarControllerV3 car) into[go.name + ".engine"] = car.engineRunning ? "on" : "off";
                if (c is RCC_Camera cam) into[go.name + ".playerCar"] = cam.playerCar == null ? "none" : cam.playerCar.name;
            }
        }
        if (!all)
            return;
        into["Time.timeScale"] = Time.timeScale.ToString();
        into["behaviorType"] = RCC_Settings.Instance.behaviorType.ToString();
        into["useAccelerometerForSteering"] = RCC_Settings.Instance.useAccelerometerForSteering.ToString();
        into["useSteeringWheelForSteering"] = RCC_Settings.Instance.useSteeringWheelForSteering.ToString();
        foreach (var pref in PlayerPrefs.saved)
            into["pref " + pref.Key] = pref.Value.ToString();
    }

    void Print()        // The lines that changed since the last command
    {
        var now = new Dictionary<string, string>();
        Look(now, true);
        foreach (var line in now)
        {
            string before;
            // A key new to state, or one whose value differs, is printed as "key = value". Then
            // state takes the new value, so the next Print compares against it.
            if (!state.TryGetValue(line.Key, out before) || before != line.Value)
                Console.WriteLine(line.Key + " = " + line.Value);
            state[line.Key] = line.Value;
        }
    }

    static void Main()
    {
        var host = new Host();
        string line;
        // The loop ends when a button quits the game or input runs out. Blank lines are skipped,
        // since Do would fail on an empty word list.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
                host.Do(line);
        }
        if (!Application.quit)
            Application.Quit();     // The end of input quits the game
    }
}
