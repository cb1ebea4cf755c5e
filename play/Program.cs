// The console host: it does the engine's host part and no more. It registers the levels, loads
// "Menu" and plays the frames that the commands on standard input ask for.
using System;
using System.Globalization;
using System.Linq;
using RoadCrossing;
using UnityEngine;
using UnityEngine.UI;

const string Usage = "commands: wait S | click X Y | escape | pause | resume | load NAME";

Levels.Register();
Application.LoadLevel("Menu");
Show();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null: continue;
            case "wait": Engine.Wait(Number(1)); break;
            case "click": Engine.Click(Number(1), Number(2)); break;
            case "escape": Engine.Press(KeyCode.Escape); break;
            case "pause": Engine.Pause(true); break;
            case "resume": Engine.Pause(false); break;
            case "load":
                // A UI button's On Click calls RCGLoadLevel.LoadLevel with the level's name.
                var button = Engine.Scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<RCGLoadLevel>()).FirstOrDefault(b => b != null);
                if (button == null) Console.WriteLine("no button on screen");
                else button.LoadLevel(words[1]);
                break;
            default: Console.WriteLine(Usage); continue;
        }
    }
    catch (Exception e) when (e is FormatException or IndexOutOfRangeException)
    {
        Console.WriteLine(Usage);
        continue;
    }
    Show();
}
if (Engine.Quit) Console.WriteLine("quit");

// What is on screen: each active text, and each live bird with its tag and screen position.
static void Show()
{
    Console.WriteLine($"[{Application.loadedLevelName}]");
    foreach (var go in Engine.Scene.Where(g => g.activeInHierarchy))
    {
        var text = go.GetComponent<GUIText>()?.text ?? go.GetComponent<Text>()?.text;
        if (text != null) Console.WriteLine($"  {go.name}: \"{text}\"");
        if (go.rigidbody == null) continue;
        var p = Camera.main.WorldToScreenPoint(go.transform.position);
        Console.WriteLine($"  bird {go.name} ({go.tag}) at {p.x:0} {p.y:0}");
    }
}
