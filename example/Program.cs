// The start: loads the first scene (or the one named) and runs the typed commands, one a line, until
// the end of input. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Builders must be registered before load, which looks the scene name up among them.
scenes.register();
player.load(args.Length > 0 ? args[0] : scenes.first);
string line;
while ((line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so extra spaces between words do no harm.
    var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    try
    {
        switch (word[0])
        {
            // wait runs whole frames: at 1/60 s a frame, "wait 0.5" runs 30 of them.
            case "wait": player.run(number(word[1])); break;
            case "click":
                // Find searches only active objects in play, so prefabs and inactive objects print
                // the message below.
                var target = GameObject.Find(word[1]);
                if (target == null) Console.WriteLine("no active object " + word[1]);
                else player.click(target);
                break;
            case "hold": Input.hold(number(word[1]), number(word[2])); break;
            case "release": Input.release(); break;
            case "key": Input.set_key(word[1], true); break;
            case "unkey": Input.set_key(word[1], false); break;
            case "tilt": Input.acceleration = new Vector3(number(word[1]), 0, 0); break;
            // The cast drops the fraction: "touch 2.7" sets 2.
            case "touch": Input.touchCount = (int)number(word[1]); break;
            case "look": look(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("cannot read: " + line);
    }
}

// The invariant culture makes "0.5" parse the same whatever the machine's locale.
static float number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void look()
{
    Console.WriteLine("scene: " + player.scene);
    // These are the labels drawn by the last frame's OnGUI; blank ones are left out.
    Console.WriteLine("labels: " + string.Join(" | ", GUI.drawn.Where(t => t.Trim() != "")));
    foreach (var o in player.live())
    {
        // Each part is added only if the object has that component with a value set.
        var shown = o.GetComponent<Animation>()?.last_played is string a ? " animation " + a : "";
        shown += o.GetComponent<GUIText>() is GUIText g ? " text \"" + g.text + "\"" : "";
        shown += o.GetComponent<Renderer>() is Renderer r && !r.enabled ? " renderer off" : "";
        shown += o.GetComponent<SpriteRenderer>()?.sprite is Sprite s ? " sprite " + s.name : "";
        shown += o.GetComponent<AudioSource>()?.last_played is string p ? " sound " + p : "";
        Console.WriteLine(o.name + " " + o.transform.position + shown);
    }
}
