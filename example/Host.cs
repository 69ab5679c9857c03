// The start: does the part of the host that Unity would do. It loads the first scene, runs the
// player loop of the Unity stand-in and takes typed commands, one a line, for frames, clicks, keys,
// swipes and the screen's size.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Application.buildScene = Scenes.Build;
		Application.LoadLevel("Loading");
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		if (w[0] == "frames")
			Frames(int.Parse(w[1]));
		else if (w[0] == "click")
			Click(w[1], w[2], w.Length > 3 ? w[3] : null);
		else if (w[0] == "key")
		{
			Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
			Frames(1);
		}
		else if (w[0] == "swipe")
		{
			float[] p = w.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			Swipe(new Vector3(p[0], p[1], 0), new Vector3(p[2], p[3], 0));
		}
		else if (w[0] == "screen")
		{
			Screen.width = int.Parse(w[1]);
			Screen.height = int.Parse(w[2]);
		}
		else if (w[0] == "show")
			Show();
		else
			Console.WriteLine("commands: frames N | click OBJECT METHOD [ARG] | key K | swipe X1 Y1 X2 Y2 | screen W H | show");
	}

	// Frames of 1/30 s.
	static void Frames(int n)
	{
		for (int i = 0; i < n && !Application.quitting; i++)
			PlayerLoop.Frame(1f / 30);
	}

	// What a UI Button's OnClick does: calls the method on the object's script that has it.
	static void Click(string name, string method, string arg)
	{
		GameObject target = GameObject.Find(name);
		if (target == null || target.GetComponent<Button>() == null)
		{
			Console.WriteLine("no active button " + name);
			return;
		}
		foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
		{
			MethodInfo m = script.GetType().GetMethod(method);
			if (m != null)
			{
				object[] args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
				m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
				return;
			}
		}
		Console.WriteLine(name + " has no " + method);
	}

	// Press and release over the throw area, which DontTouch covers while it is shown.
	static void Swipe(Vector3 from, Vector3 to)
	{
		slide area = UnityEngine.Object.FindObjectOfType<slide>();
		if (area == null || GameObject.Find("DontTouch") != null)
		{
			Console.WriteLine("the throw area takes no swipe");
			return;
		}
		Input.mousePosition = from;
		area.began();
		Input.mousePosition = to;
		area.end();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
		{
			string shown = "  " + g.name;
			Text text = g.GetComponent<Text>();
			if (text != null)
				shown += ": \"" + text.text + "\"";
			Image image = g.GetComponent<Image>();
			if (image != null)
				shown += " [" + image.sprite?.name + ", fill " + image.fillAmount.ToString("F2") + "]";
			if (g.transform.position.magnitude != 0)
				shown += " at " + g.transform.position;
			if (g.transform.eulerAngles.x != 0)
				shown += " turned " + g.transform.eulerAngles.x.ToString("F0");
			Console.WriteLine(shown);
		}
		foreach (Component c in GameObject.all.SelectMany(g => g.components))
		{
			if (c is AudioSource sound && sound.isPlaying)
				Console.WriteLine("  playing " + c.gameObject.name);
			if (c is AudioListener listener)
				Console.WriteLine("  listener " + (listener.enabled ? "on" : "off"));
		}
		foreach (var pref in PlayerPrefs.values)
			Console.WriteLine("  pref " + pref.Key + " = " + pref.Value);
	}
}
