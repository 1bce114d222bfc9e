using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part on the UnityEngine stand-in: the game's build list, and a console that plays it
/// from commands typed one a line.
/// </summary>
public static class Game
{
	public const string Usage = "commands: move X Y | click X Y | keys KEY... | wait SECONDS | enter NAME | stay NAME | exit NAME";

	/// <summary>The build list that the scripts' LoadLevel calls imply.</summary>
	public static readonly Scene[] Scenes =
	{
		new Scene("DilSecimi", () => Add<DilSecimi>("DilSecimi")),
		new Scene("Reklam", () => Add<Reklam>("Reklam")),
		new Scene("MainMenu", () =>
		{
			Add<MainMenu>("MainMenu");
			Add<quaratra>("quaratra");
		}),
		new Scene("Level", () =>
		{
			Add<Effects>("effects").Part = new GameObject("Part");
			CikisKapi door = Add<CikisKapi>("door");
			door.deaktif = new GameObject("closed door");
			door.aktif = new GameObject("open door");
			Add<Trigger>("finish");
		}),
		new Scene("Bitis", () => Add<Bitis>("Bitis")),
	};

	/// <summary>
	/// An object with the script, blank art in its public art fields, and an AudioSource where it
	/// plays a clip.
	/// </summary>
	static T Add<T>(string name) where T : MonoBehaviour
	{
		GameObject owner = new GameObject(name);
		T script = owner.AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
		{
			if (field.GetValue(script) == null && field.FieldType != typeof(GameObject))
			{
				object art = Activator.CreateInstance(field.FieldType);
				if (art is Texture2D)
				{
					((Texture2D)art).name = field.Name;
				}
				field.SetValue(script, art);
			}
		}
		if (typeof(T).GetField("ses") != null && script.audio == null)
		{
			owner.AddComponent<AudioSource>();
		}
		return script;
	}

	/// <summary>Plays one command; false when it is not one.</summary>
	public static bool Play(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		switch (words.Length > 0 ? words[0] : string.Empty)
		{
			case "move":
			case "click":
				if (words.Length != 3 || !Number(words[1], out x) || !Number(words[2], out y))
				{
					return false;
				}
				Engine.PointerX = x;
				Engine.PointerY = y;
				Engine.Frame(words[0] == "click");
				return true;
			case "keys":
				KeyCode[] keys = new KeyCode[words.Length - 1];
				for (int i = 0; i < keys.Length; i++)
				{
					if (!Enum.TryParse(words[i + 1], out keys[i]))
					{
						return false;
					}
				}
				Engine.Frame(false, keys);
				return true;
			case "wait":
				if (words.Length != 2 || !Number(words[1], out x))
				{
					return false;
				}
				for (float end = Time.time + x; Time.time < end;)
				{
					Engine.Frame(false);
				}
				return true;
			case "enter":
			case "stay":
			case "exit":
				if (words.Length != 2)
				{
					return false;
				}
				GameObject player = new GameObject("player");
				player.tag = "Player";
				string message = words[0] == "enter" ? "OnTriggerEnter" : words[0] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
				Engine.Touch(words[1], message, player.AddComponent<Collider>());
				Engine.Frame(false);
				return true;
		}
		return false;
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	public static void Main()
	{
		Engine.Start(Scenes);
		while (true)
		{
			foreach (string what in Engine.Log)
			{
				Console.WriteLine("  " + what);
			}
			Engine.Log.Clear();
			string line = Console.ReadLine();
			if (line == null)
			{
				return;
			}
			// After each command, the texts that its last frame showed, then what it did to the engine.
			Console.WriteLine(Play(line) ? "shows: " + string.Join(" | ", Engine.Shown).Replace("\n", " ") : Usage);
		}
	}
}
