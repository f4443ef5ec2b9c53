// The start: does the engine's part for the game's scripts. It reads commands from standard input,
// one a line, builds the objects a scene would hold, plays frames through the stand-in in stubs/,
// and prints what the scripts log and what "show" asks for.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

class Program
{
	static void Main()
	{
		// With the invariant culture, float.Parse reads "1.5" with a dot, and the F1 and F2 output
		// prints a dot, whatever the machine's locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries turns runs of spaces or tabs into single separators, and a blank
			// line gives zero words, which Run never sees.
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// A missing argument (IndexOutOfRangeException) or a number that will not parse
			// (FormatException) prints one error line, and the loop goes on with the next line.
			// Any other exception ends the program.
			try
			{
				if (words.Length > 0)
				{
					Run(words);
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("error: cannot read \"" + line + "\"");
			}
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "level":
				// The old scene is unloaded first, so its behaviours get OnDisable while
				// loadedLevel still holds the old number.
				Engine.Unload();
				Application.loadedLevel = int.Parse(words[1]);
				break;
			case "add":
				GameObject o = new GameObject(words[1]);
				o.tag = words[2];
				o.transform.position = new Vector3(float.Parse(words[3]), float.Parse(words[4]), 0);
				// Every word from the sixth on names a component type. For example, "add Box
				// Untagged 5 0 BoxCollider" makes Box at (5, 0) with one BoxCollider.
				for (int i = 5; i < words.Length; i++)
				{
					Type type = ComponentType(words[i]);
					if (type == null)
					{
						Console.WriteLine("error: unknown type " + words[i]);
					}
					else
					{
						o.AddComponent(type);
					}
				}
				break;
			case "mouse":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				break;
			case "down":
				Engine.mouseHeld = true;
				break;
			case "up":
				Engine.mouseHeld = false;
				break;
			case "run":
				Engine.Run(int.Parse(words[1]));
				break;
			case "show":
				Show(words[1]);
				break;
			default:
				Console.WriteLine("error: unknown command " + words[0]);
				break;
		}
	}

	static Type ComponentType(string name)
	{
		// The game's assembly is searched before the engine's, so a game type shadows an engine
		// type with the same simple name. The Component test skips types such as Vector3.
		foreach (Assembly assembly in new[] { typeof(Drag).Assembly, typeof(GameObject).Assembly })
		{
			foreach (Type type in assembly.GetTypes())
			{
				if (type.Name == name && type.IsSubclassOf(typeof(Component)))
				{
					return type;
				}
			}
		}
		return null;
	}

	static void Show(string name)
	{
		// Find returns the earliest added object with that name, so when names repeat only that
		// one is shown.
		GameObject o = GameObject.Find(name);
		if (o == null)
		{
			Console.WriteLine("error: no object " + name);
			return;
		}
		Transform t = o.transform;
		tk2dSprite sprite = o.GetComponent<tk2dSprite>();
		ParticleSystem particles = o.GetComponent<ParticleSystem>();
		AudioSource audio = o.GetComponent<AudioSource>();
		// Each part the object lacks prints "-". Rotation shows only the z angle, to one decimal.
		Console.WriteLine("{0}: position {1} local {2} parent {3} scale {4} rotation {5:F1} alpha {6} order {7} particles {8} audio {9} components {10}",
			name, t.position, t.localPosition, t.parent == null ? "-" : t.parent.name, t.localScale, t.rotation.eulerAngles.z,
			sprite == null ? "-" : sprite.color.a.ToString("F2"), sprite == null ? "-" : sprite.SortingOrder.ToString(),
			particles == null ? "-" : particles.played ? "played" : "idle", audio == null ? "-" : audio.played ? "played" : "idle",
			string.Join(" ", o.components.ConvertAll(c => c.GetType().Name)));
	}
}
