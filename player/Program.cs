// The host, in Unity's place: loads the scenes that Scenes.cs builds, runs the frames, and turns
// typed commands, one a line, into taps, keys and contacts.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds of the device's clock in one frame, a power of two so that frames add up exactly.
    /// </summary>
    public const float frameTime = 1f / 64;

    static void Main()
    {
        Start("PlayerPrefs.txt");
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + line);
            }
        }
    }

    /// <summary>
    /// A fresh engine with the PlayerPrefs kept in prefsFile (in memory for null), at the splash.
    /// </summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset();
        PlayerPrefs.Load(prefsFile);
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        // The load, then the device's first frame at time 0.
        Engine.Frame(0);
        Engine.Frame(0);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string name = words.Length > 1 ? words[1] : "";
        Action press = null;
        switch (words[0])
        {
            case "wait":
                // The last of these frames is the one that every command runs.
                double frames = Math.Round(float.Parse(name, CultureInfo.InvariantCulture) / frameTime);
                for (int frame = 1; frame < frames; frame++)
                {
                    Engine.Frame(frameTime);
                }
                break;
            case "click":
                int? number = words.Length > 2 ? int.Parse(words[2]) : null;
                press = () => Click(name, number);
                break;
            case "gui":
                GUI.pressed = name;
                break;
            case "key":
                if (Enum.TryParse(name, out Input.keyDown)) break;
                Console.WriteLine("unknown key " + name);
                return;
            case "drag":
                Input.mousePosition = new Vector3(float.Parse(name, CultureInfo.InvariantCulture), 0, 0);
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), 0) } };
                break;
            case "trigger":
            case "collide":
            case "leave":
                press = () => Contact(words[0], name);
                break;
            case "show":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Engine.Frame(frameTime, press);
        if (GUI.pressed != null) Console.WriteLine("no button " + GUI.pressed);
        GUI.pressed = null;
        Input.keyDown = KeyCode.None;
        Input.touches = new Touch[0];
        if (words[0] == "show") Show();
    }

    /// <summary>
    /// A button press: the public method on every active script that has it.
    /// </summary>
    static void Click(string method, int? number)
    {
        bool found = false;
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (script && script.GetType().GetMethod(method) != null)
            {
                found = true;
                if (number == null) Engine.Send(script, method);
                else Engine.Send(script, method, number.Value);
            }
        }
        if (!found) Console.WriteLine("no active script has " + method);
    }

    /// <summary>
    /// The ball entering the trigger NAME, or touching or leaving the object NAME.
    /// </summary>
    static void Contact(string kind, string name)
    {
        GameObject ball = GameObject.Find("Sphere");
        GameObject target = GameObject.Find(name);
        if (!ball || !target) Console.WriteLine("no active " + (ball ? name : "Sphere"));
        else if (kind == "trigger") target.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
        else ball.SendMessage(kind == "collide" ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = target });
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(text.name + ": " + text.text);
        }
        GameObject ball = GameObject.Find("Sphere");
        if (ball)
        {
            Console.WriteLine("ball at " + ball.transform.position + ", y angle " + ball.transform.localEulerAngles.y + ", velocity " + ball.GetComponent<Rigidbody>().velocity);
        }
    }
}
