// The console example, which plays Unity's part: it builds each scene's objects, steps frames, and turns
// typed commands into button clicks, key presses and trigger or collision events.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Each frame stands for 0.125 real seconds; Engine.Frame multiplies this by Time.timeScale to
    /// get deltaTime, so one second of waiting is eight frames.
    /// </summary>
    const float FrameSeconds = 0.125f;

    public static void Main()
    {
        Start();
        // Reading stops once a script calls Application.Quit, which sets Engine.quit, or when
        // input ends.
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Loads the main menu and steps one frame.</summary>
    public static void Start()
    {
        // Application.LoadLevel indexes go through this table, so the menu is level 1 and the
        // drive level 2.
        Engine.levels[1] = Menu;
        Engine.levels[2] = Drive;
        // Reset because Start runs again for each fresh game, and an earlier game may have quit.
        Engine.quit = false;
        // Load clears the objects and waits of any earlier game; the frame then runs each script's
        // Start and Update once.
        Engine.Load(1);
        Engine.Frame(FrameSeconds);
    }

    /// <summary>Runs one typed command, then prints the state.</summary>
    public static void Run(string line)
    {
        // Only the first space splits, so "trigger levelComplete" gives command "trigger" and
        // argument "levelComplete"; a line with no space gets an empty argument.
        var words = line.Trim().Split(' ', 2);
        string command = words[0], argument = words.Length > 1 ? words[1] : "";
        if (command == "key" && Enum.TryParse(argument, out KeyCode key))
        {
            // Input.GetKeyDown sees the key during this frame's Update calls, and the frame clears
            // it at the end.
            Engine.Press(key);
            Engine.Frame(FrameSeconds);
        }
        else if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Rounds up to whole frames: "wait 0.3" steps three frames, 0.375 seconds; a zero or
            // negative wait steps none but still prints the state.
            for (float passed = 0; passed < seconds; passed += FrameSeconds) Engine.Frame(FrameSeconds);
        }
        else if ((command == "trigger" || command == "hit") && argument != ""
            && Engine.objects.FirstOrDefault(o => o.name == "car") is GameObject car)
        {
            // The other object is named and tagged after the argument, so "trigger complete" gives
            // a contact tagged "complete".
            var other = new GameObject(argument) { tag = argument };
            if (command == "hit")
                car.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
            else
            {
                var collider = other.AddComponent<Collider>();
                // Enter and Stay are both sent in the same step, so a script reacting to either
                // one sees the contact.
                car.SendMessage("OnTriggerEnter", collider);
                car.SendMessage("OnTriggerStay", collider);
            }
            // Destroy with no delay only queues the removal; the frame below carries it out.
            GameObject.Destroy(other);
            Engine.Frame(FrameSeconds);
        }
        else if (Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(script => script.GetType()
            .GetMethod(command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null) is MonoBehaviour button)
        {
            // The script must declare the method itself, public and parameterless; DeclaredOnly
            // keeps inherited methods such as GetType from passing as buttons. SendMessage then
            // calls it on every script of that object, even an inactive one.
            button.gameObject.SendMessage(command);
            Engine.Frame(FrameSeconds);
        }
        else
        {
            // An unknown command steps no frame and prints no state.
            Console.WriteLine("unknown command: " + line);
            return;
        }
        Print();
    }

    static void Print()
    {
        var rcc = RCC_Settings.instance;
        // The wheel flag wins when both are set; both false means button steering.
        var steering = rcc.useSteeringWheelForSteering ? "wheel" : rcc.useAccelerometerForSteering ? "tilt" : "buttons";
        var state = $"scene {Engine.level} | time scale {Time.timeScale} | sound {(AudioListener.pause ? "paused" : "on")} | steering {steering}";
        // Only the drive scene has the objects read below; Find throws when none exists.
        if (Engine.level == 2)
        {
            var target = Find<RCC_Camera>().playerCar;
            var levelCamera = Engine.objects.First(o => o.tag == "levelCamera").GetComponent<Camera>();
            state += $" | clock {Find<Timer>().timeText.text} | fill {Find<__Button_Anim>()._anim.fillAmount}"
                + $" | sky {RenderSettings.skybox?.name} | camera on {target?.gameObject.name}"
                + $" | level camera {(levelCamera.enabled ? "on" : "off")} | _complete at {Find<_Complete_Position>()._complete.transform.position}";
        }
        Console.WriteLine(state + " | active: " + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
    }

    /// <summary>
    /// Returns the first component of type T, in object creation order.
    /// </summary>
    static T Find<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    /// <summary>Scene 1: the main menu.</summary>
    static void Menu()
    {
        var menu = new GameObject("MainMenu");
        // Added before the script, so it is already there when AddComponent calls the script's
        // OnEnable.
        menu.AddComponent<AudioSource>();
        // Only the listed fields get active objects; every other GameObject field gets an inactive
        // one named after it.
        Fields(menu.AddComponent<MainMenu>(), "_main_menu_panel", "SOundOn", "slct1", "c1", "lockButton", "lockbutton1", "lockbutton2", "button");
    }

    /// <summary>Scene 2: the drive.</summary>
    static void Drive()
    {
        new GameObject("camera") { tag = "camera" }.AddComponent<RCC_Camera>();
        // Its component starts disabled; the state line shows when a trigger turns it on.
        new GameObject("levelCamera") { tag = "levelCamera" }.AddComponent<Camera>().enabled = false;
        var car = new GameObject("car");
        car.AddComponent<AudioSource>();
        // Both scripts share the car, so each message sent to it reaches both.
        Fields(car.AddComponent<_Complete_Manager>(), "dumytrailer", "button", "_Complete_Cube");
        Fields(car.AddComponent<__Level_Comp_Fail>(), "_camera");

        var timer = new GameObject("Timer").AddComponent<Timer>();
        // 125 seconds, which the clock shows as "2:5" after the first frame.
        timer.startTime = 125;
        timer.timeText = timer.gameObject.AddComponent<Text>();
        Fields(timer);

        var position = new GameObject("_Complete_Position").AddComponent<_Complete_Position>();
        Fields(position, "_complete", "_point");
        // The point's pose is a quarter turn about the y axis, which the finish object is expected
        // to take on.
        position._point.transform.position = new Vector3(40, 0, 120);
        position._point.transform.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);

        var anim = new GameObject("__Button_Anim").AddComponent<__Button_Anim>();
        anim._anim = anim.gameObject.AddComponent<Image>();
        // An Image starts full; setting 0 makes the fill start empty.
        anim._anim.fillAmount = 0;

        new GameObject("MySky").AddComponent<MySky>().skyboxes =
            new[] { new Material { name = "sky1" }, new Material { name = "sky2" }, new Material { name = "sky3" } };
    }

    /// <summary>Gives each GameObject field of the script an object named after the field, active if it is named here.</summary>
    static void Fields(MonoBehaviour script, params string[] active)
    {
        // GetFields finds public fields only, and only those typed exactly GameObject get an
        // object.
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var obj = new GameObject(field.Name);
            obj.SetActive(active.Contains(field.Name));
            field.SetValue(script, obj);
        }
    }
}
