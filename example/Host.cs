// Stands in for Unity's player: starts a scene, runs frames of 1/50 s and plays the commands that
// are typed, one a line, until input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Length of every frame in seconds. Commands turn seconds into frames by dividing by it, so
    /// one second is Round(1 / 0.02) = 50 frames.
    /// </summary>
    public const float Frame = 0.02f;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "VehicleSelection");
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start(string scene)
    {
        // The builder must be set before the load, because the frame that handles the pending load
        // calls it with the scene's name to make the objects.
        Application.buildScene = Scenes.Build;
        Run("load " + scene);
    }

    public static void Run(string line)
    {
        // Removing empty entries turns a blank or all-space line into an empty array, so
        // FirstOrDefault gives null and the null case does nothing. A missing argument after a
        // command word throws IndexOutOfRangeException, which the catch below reports.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word.FirstOrDefault())
            {
                case null:
                    break;
                case "load":
                    // The frame that loads the scene, then its first frame.
                    Application.LoadLevel(word[1]);
                    Frames(2);
                    break;
                case "call":
                    // An event comes in a frame, once the scripts have started.
                    Frames(1);
                    Call(Find(word[1]), word[2]);
                    Frames(1);
                    break;
                case "click":
                    Input.mousePosition = new Vector3(Number(word[1]), Number(word[2]), 0);
                    Hold(KeyCode.Mouse0, word.Length > 3 ? Number(word[3]) : Frame);
                    break;
                case "key":
                    Hold(Enum.Parse<KeyCode>(word[1]), Frame);
                    break;
                case "move":
                    var target = Find(word[1]);
                    if (target != null)
                        target.transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4]));
                    break;
                case "wait":
                    // Seconds are rounded to whole frames. Wait 0.5 gives 25 frames, and wait 0.01
                    // gives 0.5, which Math.Round takes to the even 0, so no frame runs.
                    Frames((int)Math.Round(Number(word[1]) / Frame));
                    break;
                case "show":
                    Show(Find(word[1]));
                    break;
                default:
                    Console.WriteLine("unknown command: " + word[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // Bad numbers, unknown key names and missing arguments all end here, so one bad line
            // never stops the loop. InnerException unwraps the exception that reflection's Invoke
            // wraps around an error thrown by the called method.
            Console.WriteLine("cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>
    /// The invariant culture makes a dot the decimal point whatever the machine's locale, so 1.5
    /// parses the same everywhere.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Application.RunFrame(Frame);
    }

    static void Hold(KeyCode key, float seconds)
    {
        Input.held.Add(key);
        // The key stays held for the seconds rounded to frames, never fewer than one: 0 or 0.02
        // gives one frame and 0.1 gives five. One more frame then runs with the key released.
        Frames(Math.Max(1, (int)Math.Round(seconds / Frame)));
        Input.held.Remove(key);
        Frames(1);
    }

    // Any object of the scene, shown or hidden.
    static GameObject Find(string name)
    {
        // When names repeat, the object made first wins.
        var found = Application.objects.FirstOrDefault(g => g.name == name);
        if (found == null)
            Console.WriteLine("no object named " + name);
        return found;
    }

    // What a UI button or pointer event does: the public method of that name on the object.
    static void Call(GameObject target, string method)
    {
        // GetMethod with a name and parameter types finds only public methods, and the first
        // behaviour with one taking no arguments is the receiver. A null target gives no receiver
        // and no message, since Find has already reported it.
        var receiver = target?.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (receiver != null)
            receiver.GetType().GetMethod(method, Type.EmptyTypes).Invoke(receiver, null);
        else if (target != null)
            Console.WriteLine(target.name + " has no method " + method);
    }

    static void Show(GameObject target)
    {
        if (target == null)
            return;
        var shown = target.name + ": " + (target.activeInHierarchy ? "shown" : "hidden") + " at " + target.transform.position
            + ", scale " + target.transform.localScale;
        if (target.GetComponent<Text>() is Text text)
            shown += ", text \"" + text.text + "\"";
        if (target.GetComponent<TextMesh>() is TextMesh mesh)
            shown += ", text \"" + mesh.text + "\"";
        if (target.GetComponent<Image>() is Image image)
            shown += ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        if (target.GetComponent<Rigidbody>() is Rigidbody body)
            shown += ", velocity " + body.velocity;
        if (target.GetComponent<Animation>() is Animation animation)
            shown += animation.isPlaying ? ", animation playing" : ", animation still";
        // Text and Image are behaviours here too, so they appear again in this list with their on
        // or off state.
        foreach (var behaviour in target.GetComponents<Behaviour>())
            shown += ", " + behaviour.GetType().Name + (behaviour.enabled ? " on" : " off");
        Console.WriteLine(shown);
    }
}
