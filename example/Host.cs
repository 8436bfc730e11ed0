// The host: does the engine's part for the game's scripts. It starts at scene 0 and reads a line a
// player's move: click METHOD [N], key NAME, wait SECONDS, enter NAME, hit NAME, leave NAME, show,
// quit.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		PlayerPrefs.Open("PlayerPrefs.txt");
		Start(0);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start(int scene)
	{
		Engine.scenes = Scenes.names;
		Engine.build = Scenes.Build;
		Time.timeScale = 1;
		Time.time = 0;
		Engine.Load(scene);
		Engine.Frame();
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.FirstOrDefault(g => g.name == name);
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
			case null:
				return;
			case "click":
				Click(words[1], words.Length > 2 ? words[2] : null);
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(words[1]);
				break;
			case "wait":
				for (int frames = (int)MathF.Round(float.Parse(words[1]) / Engine.frameTime); frames > 1; frames--)
					Engine.Frame();
				break;
			case "enter":
			case "hit":
			case "leave":
				Touch(words[0], words[1]);
				break;
			case "show":
				Show();
				return;
			case "quit":
				Application.Quit();
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
			}
			// A new scene gets its first frame before the next move.
			if (Engine.Frame())
				Engine.Frame();
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("cannot do: " + line);
		}
	}

	// A UI button: the public method of that name on the first active script that has it.
	static void Click(string method, string argument)
	{
		foreach (MonoBehaviour script in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()))
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (info != null)
			{
				info.Invoke(script, info.GetParameters().Length == 0 ? null : new object[] { int.Parse(argument) });
				return;
			}
		}
		throw new ArgumentException(method);
	}

	// The bus drives into a trigger, or touches or leaves an object; both sides hear of it.
	static void Touch(string how, string name)
	{
		GameObject bus = GameObject.FindWithTag("Player"), other = Find(name);
		if (bus == null || other == null || !other.activeInHierarchy)
			throw new ArgumentException(name);
		if (how == "enter")
		{
			bus.transform.position = other.transform.position;
			bus.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
			other.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
			return;
		}
		foreach (string message in how == "hit" ? new[] { "OnCollisionEnter", "OnCollisionStay" } : new[] { "OnCollisionExit" })
		{
			bus.SendMessage(message, new Collision { gameObject = other });
			other.SendMessage(message, new Collision { gameObject = bus });
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ": " + Application.loadedLevelName);
		foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
		{
			Text text = g.GetComponent<Text>();
			Console.WriteLine("  " + g.name + (text == null ? "" : ": " + text.text));
		}
	}
}
