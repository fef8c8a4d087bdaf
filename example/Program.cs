// Does the engine's part for a player at a terminal: builds the level (or, with the argument
// "conversation", the conversation scene), runs its frames on the commands read from standard input
// and shows what the game draws. A command is one line: "KEYS [SECONDS]" holds the keys, then lets
// them go; "wait SECONDS" runs frames with no key; "click TEXT" clicks the GUI button with that text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Engine.scenes = new Action[] { Scenes.Level, Scenes.Conversation };
Engine.Load(Engine.scenes[args.Contains("conversation") ? 1 : 0]);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	if (words[0] == "click")
		Engine.Frame(new string[0], string.Join(" ", words.Skip(1)));
	else
	{
		var timed = float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds);
		var keys = words.SkipLast(timed ? 1 : 0).Where(w => w != "wait").ToArray();
		for (var frames = Math.Max(1, (int)Math.Round(seconds / Engine.step)); frames > 0 && !Engine.quit; frames--)
			Engine.Frame(keys);
		if (keys.Length > 0 && !Engine.quit)
			Engine.Frame(new string[0]);
	}
	Console.WriteLine("GUI: " + string.Join(" | ", GUI.drawn.Select(d => d.kind == "button" ? $"[{d.text}]" : d.text?.Replace("\n", " / ") ?? $"{d.texture.name} {d.rect.width:0}")));
	var player = GameObject.Find("Player");
	if (player)
	{
		var colour = player.transform.Find("Granny/Granny_body").renderer.material.color;
		var name = colour.Equals(Color.red) ? "red" : colour.Equals(Color.gray) ? "gray" : colour.Equals(Color.white) ? "white" : "other";
		Console.WriteLine($"Scene: player x {player.transform.position.x:0.0}, body {name}, playing {player.transform.Find("Granny").animation.playing}, {GameObject.FindGameObjectsWithTag("Enemy").Length} enemies");
	}
	else
		Console.WriteLine($"Scene: text \"{GameObject.Find("Text").GetComponent<GUIText>().text}\"");
}
