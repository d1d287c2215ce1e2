// The start: does the engine's part. It starts at the splash on Android, reads the player's
// touches from standard input, one a line, runs 1/60 s frames, and keeps PlayerPrefs in
// playerprefs.txt (key=value lines) in the working folder. See the README for the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

const string PrefsFile = "playerprefs.txt";
// Each line is split on '=', and only lines with exactly one '=' are read, so a value that
// contains '=' is skipped; a value that is not an integer makes int.Parse throw before the command
// loop starts.
if (File.Exists(PrefsFile))
    foreach (var pair in File.ReadAllLines(PrefsFile).Select(l => l.Split('=')).Where(p => p.Length == 2))
        Engine.Prefs[pair[0].Trim()] = int.Parse(pair[1]);
Application.platform = RuntimePlatform.Android;
Engine.Echo = Console.WriteLine;
Scenes.Register();
Engine.LoadScene("Splash");
Print();

string line;
// The loop ends at the end of input or once Application.Quit has set Engine.Quit.
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Console.WriteLine("> " + line);
    try
    {
        Run(words);
    }
    catch (Exception e)
    {
        // MethodInfo.Invoke wraps an exception thrown by the called method in a
        // TargetInvocationException, so the inner exception is the one printed.
        e = (e as TargetInvocationException)?.InnerException ?? e;
        Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message);
    }
    // The prefs are rewritten after every command, including one that failed.
    File.WriteAllLines(PrefsFile, Engine.Prefs.Select(p => p.Key + "=" + p.Value));
    Print();
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void Run(string[] words)
{
    switch (words[0])
    {
        case "wait":
            Scenes.Wait(Number(words[1]));
            break;
        case "drag":
            var touch = new PointerEventData { position = new Vector2(Number(words[1]), Number(words[2])) };
            // The handlers are copied first, since a handler that creates objects would change the
            // list being enumerated.
            foreach (var handler in Scenes.Active<IDragHandler>().ToList())
                handler.OnDrag(touch);
            break;
        case "show":
            var shown = Find(words[1]);
            foreach (var field in shown.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                Console.WriteLine("  " + field.Name + " = " + field.GetValue(shown));
            Console.WriteLine("  position " + shown.transform.position + " rotation " + shown.transform.eulerAngles);
            break;
        default:
            // A word such as SceneSelection.BigCity names the type of an active component and one
            // of its public methods; a word without a dot serves as both.
            var call = words[0].Split('.');
            var target = Find(call[0]);
            var method = target.GetType().GetMethod(call.Last()) ?? throw new ArgumentException("no handler " + words[0]);
            var parameters = method.GetParameters();
            // Only the first parameter is filled, from words[1] in the invariant culture; a
            // missing argument or a method with more parameters throws, and the loop prints the
            // error.
            method.Invoke(target, parameters.Length == 0 ? null
                : new[] { Convert.ChangeType(words[1], parameters[0].ParameterType, CultureInfo.InvariantCulture) });
            break;
    }
}

static Component Find(string type) =>
    Scenes.Active<Component>().FirstOrDefault(c => c.GetType().Name == type) ?? throw new ArgumentException("no active " + type);

static void Print()
{
    Console.WriteLine("scene: " + Engine.SceneName);
    Console.WriteLine("objects: " + string.Join(", ", Engine.Objects.Where(o => o.activeSelf).Select(o => o.name)));
    foreach (var text in Scenes.Active<Text>())
        Console.WriteLine("  " + text.name + ": \"" + text.text + "\"");
}
