// The console host: does Unity's part for the game's scripts. Reads the commands listed in README.md from the
// file named on the command line, else standard input, and prints what the game draws and logs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Parses with the invariant culture, so a decimal point is always '.', whatever the machine's
	/// locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Prints at most two decimals and drops trailing zeros, so 7.5 prints as 7.5 and 3 prints as
	/// 3.
	/// </summary>
	static string N(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
	/// <summary>
	/// Builds a vector from the three words that start at index i, as in 'pos Cube 1 2 3' with i =
	/// 2.
	/// </summary>
	static Vector3 V(string[] w, int i) { return new Vector3(F(w[i]), F(w[i + 1]), F(w[i + 2])); }

	/// <summary>
	/// Turns one command word into the value that set passes to the driver. The checks run in this
	/// order, so '3' becomes an int rather than a float, and 'null' and 'true' never stay strings.
	/// A word such as '1,2,3' becomes a Vector3 only after both number checks have failed.
	/// </summary>
	static object Value(string s)
	{
		// A bracketed list becomes an object array whose items are converted one by one: '[1 2.5
		// x]' gives 1, 2.5f and "x".
		if (s.StartsWith("[")) return s.Trim('[', ']').Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Value).ToArray();
		if (s == "null") return null;
		if (s == "true" || s == "false") return s == "true";
		// '@Cube' gives the object itself and '@Cube:Light' that object's Light component.
		// Driver.Find throws for a name it does not know.
		if (s.StartsWith("@")) { var p = s.Substring(1).Split(':'); return p.Length == 1 ? Driver.Find(p[0]) : (object)Driver.Part(p[0], p[1]); }
		if (s.StartsWith("tex:")) return Driver.Texture(s.Substring(4));
		int i; float f;
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		var v = s.Split(',');
		if (v.Length == 3 && v.All(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out f))) return V(v, 0);
		return s;
	}

	static void Run(string line)
	{
		// Splits on whitespace but keeps a double-quoted run as one word without its quotes:
		// 'click "New game"' gives click and New game.
		var w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
		switch (w[0])
		{
			case "screen": Driver.ScreenSize(int.Parse(w[1]), int.Parse(w[2])); break;
			case "prefs": Driver.Prefs(w[1]); break;
			case "object": Driver.Object(w[1], w.Length > 2 ? w[2] : null); break;
			case "tag": Driver.Tag(w[1], w[2]); break;
			case "layer": Driver.Layer(w[1], int.Parse(w[2])); break;
			case "active": Driver.Active(w[1], w[2] == "true"); break;
			case "pos": Driver.Find(w[1]).transform.position = V(w, 2); break;
			case "euler": Driver.Find(w[1]).transform.eulerAngles = V(w, 2); break;
			case "scale": Driver.Find(w[1]).transform.localScale = V(w, 2); break;
			case "add": Driver.Add(w[1], w[2]); break;
			// A list value was split into several words, so from a word that opens with '[' the
			// rest of the line is joined back: 'set Cube Foo items [1 2]' passes [1 2].
			case "set": Driver.Set(w[1], w[2], w[3], Value(w[4].StartsWith("[") ? "[" + string.Join(" ", w.Skip(4)) : w[4])); break;
			case "prefab": Driver.Prefab(w[1], w.Length > 2 ? w[2] : null); break;
			case "frame":
				Driver.Frame(w.Length > 1 ? int.Parse(w[1]) : 1);
				// After the frames run, each piece kept from the last Repaint pass is printed with
				// its rectangle.
				foreach (var d in Driver.Screen)
					Console.WriteLine("gui " + d.Kind + " \"" + d.Text + "\" " + N(d.Rect.x) + "," + N(d.Rect.y) + "," + N(d.Rect.width) + "," + N(d.Rect.height));
				break;
			case "press": Driver.Press(w[1]); break;
			case "hold": Driver.Hold(w[1]); break;
			case "release": Driver.Release(w[1]); break;
			case "mouse": Driver.Mouse(F(w[1]), F(w[2])); break;
			case "click":
				// Two numeric words click a screen point. Otherwise the word is drawn text and the
				// optional number picks which occurrence to click, so 'click OK 2' hits the second
				// OK.
				if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _)) Driver.Click(F(w[1]), F(w[2]));
				else Driver.Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 1);
				break;
			case "type": Driver.Type(w[1]); break;
			case "slide": Driver.Slide(int.Parse(w[1]), F(w[2])); break;
			case "enter": Driver.Contact("OnTriggerEnter", w[1], w[2]); break;
			case "stay": Driver.Contact("OnTriggerStay", w[1], w[2]); break;
			case "exit": Driver.Contact("OnTriggerExit", w[1], w[2]); break;
			case "collide": Driver.Contact("OnCollisionEnter", w[1], w[2]); break;
			case "print": Console.WriteLine(w[1] + "." + w[2] + "." + w[3] + " = " + Driver.Format(Driver.Get(w[1], w[2], w[3]))); break;
			default: throw new ArgumentException("unknown command " + w[0]);
		}
	}

	static void Main(string[] args)
	{
		// Log lines from the scripts go straight to the console, in order with the gui and print
		// output.
		Driver.Echo = Console.WriteLine;
		var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		// Reading stops at the end of input or once the game has asked to quit.
		while (!Driver.Quit && (line = input.ReadLine()) != null)
		{
			// A '#' anywhere, even inside quotes, starts a comment that runs to the end of the
			// line.
			line = Regex.Replace(line, "#.*$", "").Trim();
			if (line == "") continue;
			// A failing command prints its message, and the next line still runs.
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}
}
