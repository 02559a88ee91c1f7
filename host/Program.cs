// The Unity player's part: registers the scenes, starts at "Begin" and runs typed commands, one a
// line, from standard input or from the file named as the first argument.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entry point of the command-driven player; Main only registers the scenes, loads the first one
/// and feeds lines to Commands.Run.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Registration comes before the first load, and "Begin" is one of the names RegisterAll
        // registers.
        Scenes.RegisterAll();
        EngineHost.LoadScene("Begin");
        // A first argument is read as the path of a command file; with no arguments the commands
        // come from standard input.
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        // Reading stops when ReadLine gives null at end of input or when Run returns false for
        // "quit"; because of the &&, Run is not called after end of input, and the body is empty
        // because all the work is in the condition.
        while ((line = input.ReadLine()) != null && Commands.Run(line))
        {
        }
    }
}

public static class Commands
{
    /// Runs one command line; false after "quit".
    public static bool Run(string line)
    {
        // Words split on spaces only, with empty entries dropped, so "press  btPlay" with two
        // spaces still gives "press" and "btPlay"; a tab does not separate words.
        string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with "#" are skipped without an echo and
        // keep the loop running.
        if (word.Length == 0 || word[0].StartsWith("#"))
        {
            return true;
        }
        Console.WriteLine("> " + line.Trim());
        // A missing word (for example "scene" alone) throws IndexOutOfRangeException, a bad number
        // FormatException, and an absent object or unknown enum name ArgumentException; these
        // print as errors and the loop goes on, while any other exception leaves Run.
        try
        {
            switch (word[0])
            {
                case "quit":
                    return false;
                case "scene":
                    EngineHost.LoadScene(word[1]);
                    break;
                case "press":
                    Button button = Find(word[1]).GetComponent<Button>();
                    if (button == null)
                    {
                        throw new ArgumentException(word[1] + " has no Button");
                    }
                    EngineHost.Frame();
                    button.onClick.Invoke();
                    Console.WriteLine("pressed " + word[1]);
                    EngineHost.Frame();
                    break;
                case "tap":
                    // Two numbers after "tap" are screen coordinates, as in "tap 960 540";
                    // otherwise word[1] names an object whose world position the main camera turns
                    // into screen coordinates, so "tap 960" alone looks for an object named "960".
                    Vector3 point = word.Length > 2
                        ? new Vector3(Number(word[1]), Number(word[2]), 0)
                        : UnityEngine.Camera.main.WorldToScreenPoint(Find(word[1]).transform.position);
                    Console.WriteLine("tap at " + point.x.ToString("0", CultureInfo.InvariantCulture) + " " + point.y.ToString("0", CultureInfo.InvariantCulture));
                    Input.SetMouseDown(point);
                    EngineHost.Frame();
                    break;
                case "touch":
                    // The phase name is matched without regard to case, so "touch 100 200 began"
                    // gives TouchPhase.Began.
                    Input.SetTouch(new Vector2(Number(word[1]), Number(word[2])), Enum.Parse<TouchPhase>(word[3], true));
                    EngineHost.Frame();
                    break;
                case "key":
                    Input.SetKeyDown(Enum.Parse<KeyCode>(word[1], true));
                    EngineHost.Frame();
                    break;
                case "axis":
                    // Only the axis values are set; unlike tap, touch and key, no frame is run
                    // here.
                    Input.SetAxis(Number(word[1]), Number(word[2]));
                    break;
                case "run":
                    EngineHost.Run(Number(word[1]));
                    Console.WriteLine("ran " + word[1] + " s");
                    break;
                case "get":
                    Console.WriteLine(word[1] + "." + word[2] + "." + word[3] + " = " + Show(Get(word[1], word[2], word[3])));
                    break;
                case "ads":
                    // "off" makes ads not ready, "skip" makes them ready with a Skipped result,
                    // and any other word, such as "on", makes them ready with Finished.
                    UnityEngine.Advertisements.Advertisement.ready = word[1] != "off";
                    UnityEngine.Advertisements.Advertisement.result = word[1] == "skip" ? UnityEngine.Advertisements.ShowResult.Skipped : UnityEngine.Advertisements.ShowResult.Finished;
                    Console.WriteLine("ads " + (word[1] == "off" ? "not ready" : word[1] == "skip" ? "ready, skipped" : "ready"));
                    break;
                case "prefs":
                    string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
                    Console.Write(File.Exists(file) ? File.ReadAllText(file) : "");
                    break;
                default:
                    Console.WriteLine("error: unknown command '" + word[0] + "'");
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return true;
    }

    /// The value of a public field or property of a component on an active object.
    public static object Get(string objectName, string componentName, string member)
    {
        // The type is tried by its exact name in the game's assembly, then as "UnityEngine." plus
        // the name, then as "UnityEngine.UI." plus the name; the first match wins.
        Type type = typeof(GameManager).Assembly.GetType(componentName)
            ?? typeof(GameObject).Assembly.GetType("UnityEngine." + componentName) ?? typeof(Button).Assembly.GetType("UnityEngine.UI." + componentName);
        if (type == null)
        {
            throw new ArgumentException("no component type " + componentName);
        }
        // GetComponent<T>() is built by reflection because the type is only known at run time;
        // Find throws first if the object is not active.
        object component = typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(type).Invoke(Find(objectName), null);
        // The second test uses UnityEngine.Object's bool conversion, which is false for a
        // destroyed object even when the reference is not null.
        if (component == null || (component is UnityEngine.Object o && !o))
        {
            throw new ArgumentException(objectName + " has no " + componentName);
        }
        // Only public instance members are found; when a field and a property share the name, the
        // field's value is returned.
        FieldInfo field = type.GetField(member);
        PropertyInfo property = type.GetProperty(member);
        if (field == null && property == null)
        {
            throw new ArgumentException(componentName + " has no " + member);
        }
        return field != null ? field.GetValue(component) : property.GetValue(component);
    }

    /// <summary>
    /// A name with no active object becomes an ArgumentException, which Run prints as an error.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            throw new ArgumentException("no active object " + name);
        }
        return go;
    }

    static float Number(string text)
    {
        // The invariant culture makes "1.5" parse the same under any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static string Show(object value)
    {
        if (value is UnityEngine.Object o)
        {
            return o ? o.name : "null";
        }
        // Strings are excluded because they enumerate as chars; other collections show each item
        // through Show, so an int array {3, 3} prints "[3, 3]".
        if (value is System.Collections.IEnumerable list && !(value is string))
        {
            var parts = new System.Collections.Generic.List<string>();
            foreach (object item in list)
            {
                parts.Add(Show(item));
            }
            return "[" + string.Join(", ", parts) + "]";
        }
        // A null value prints as an empty string.
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
