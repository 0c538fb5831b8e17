// The host example: it does Unity's part for the game. It loads level 0 and reads commands from
// standard input, one a line, running a frame after each (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Prints a float with at most one decimal, always using a dot: 12.34 prints as "12.3" and 10
	/// as "10".
	/// </summary>
	static string F (float f) => f.ToString ("0.#", CultureInfo.InvariantCulture);

	public static void Main ()
	{
		Levels.Register ();
		Engine.Start ();
		string line;
		// The loop stops when the game has quit, when input runs out, or on the "quit" command.
		while (!Engine.Quit && (line = Console.ReadLine ()) != null) {
			// Runs of spaces are ignored. A blank line gives an empty command, which only runs a
			// frame.
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			string command = word.Length > 0 ? word [0] : string.Empty;
			if (command == "quit")
				break;
			// Click and key only queue input for the frame at the end of the loop. Numbers must
			// use a dot as the decimal sign.
			if (command == "click")
				Engine.Click (float.Parse (word [1], CultureInfo.InvariantCulture), float.Parse (word [2], CultureInfo.InvariantCulture));
			else if (command == "key")
				Engine.Release (Enum.Parse<KeyCode> (word [1]));
			else if (command == "wait") {
				Engine.Wait (float.Parse (word [1], CultureInfo.InvariantCulture));
				// Wait moves the clock on by itself, so it skips the single frame below.
				continue;
			} else if (command == "screen") {
				foreach (Drawing d in Engine.Drawn)
					Console.WriteLine ("{0} {1} {2} {3}x{4} \"{5}\" {6}", d.kind, F (d.rect.x), F (d.rect.y), F (d.rect.width), F (d.rect.height), d.text, d.style);
				// The drawings are listed first, then the GUITextures that are enabled.
				foreach (GameObject o in Engine.Scene)
					if (o.guiTexture && o.guiTexture.enabled)
						Console.WriteLine ("GUITexture " + o.name);
			} else if (command == "prefs") {
				foreach (var pref in Engine.Prefs)
					Console.WriteLine (pref.Key + " = " + pref.Value);
			} else if (command == "send")
				GameObject.Find (string.Join (" ", word [1..^2])).SendMessage (word [^2], word [^1]);
			else if (command != string.Empty)
				Console.WriteLine ("unknown command: " + command);
			// Every command except wait and quit ends here with one frame. For send, the last two
			// words are the method and its value, and the words before them, joined with spaces,
			// name the object.
			Engine.Frame ();
		}
	}
}
