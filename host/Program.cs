// The start: stands in for the Unity player. Builds the first scene, then runs frames and reads
// the player's commands from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Drives the game from standard input in place of a player. Start sets the invariant culture, the
/// save folder, the resource folder and the scene builder, then loads the first scene and runs one
/// frame. Main passes each trimmed line to Run until input ends or "quit" returns false, then calls
/// Engine.Quit. Run parses a command, acts on a named object or on Input, and then steps frames.
/// Target, Send, Frames and Look are its helpers.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Start(args);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Run(line.Trim())) break;
		}
		Engine.Quit();
		return 0;
	}

	/// <summary>Opens the first scene: [SCENE] [--data DIR].</summary>
	public static void Start(string[] args)
	{
		// With the invariant culture, every float.Parse and printed number uses "." as the decimal
		// point on any machine.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = "RBRSplashScreen";
		Application.persistentDataPath = "save";
		for (int i = 0; i < args.Length; i++)
		{
			// "--data" takes the next argument as the save folder. Any other argument names the
			// scene, so the last one wins.
			if (args[i] == "--data" && i + 1 < args.Length) Application.persistentDataPath = args[++i];
			else scene = args[i];
		}
		Resources.folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		Engine.BuildOrder = Scenes.BuildOrder;
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	static GameObject Target(string name)
	{
		GameObject go = GameObject.Find(name);
		// An object that is missing or inactive gives null after the message.
		if (go == null) Console.WriteLine("no active object " + name);
		// NGUI hits colliders: a button whose collider is turned off takes no tap.
		else if (go.GetComponent<Collider>() != null && !go.GetComponent<Collider>().enabled)
		{
			Console.WriteLine(name + " takes no tap");
			return null;
		}
		return go;
	}

	static void Frames(float seconds)
	{
		// The frame count is seconds divided by the frame time, rounded, but never less than one.
		// With a frame time of 0.02, 0.5 s runs 25 frames, and 0 still runs one.
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime)); i++) Engine.Frame();
	}

	/// <summary>Runs one command; false ends the program.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with "#" run no frame.
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		string arg = words.Length > 1 ? words[1] : "";
		GameObject target;
		switch (words[0])
		{
			case "tap":
				if ((target = Target(arg)) != null) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "press":
			case "release":
				if ((target = Target(arg)) != null) target.SendMessage("OnPress", words[0] == "press", SendMessageOptions.DontRequireReceiver);
				break;
			case "send":
				if ((target = Target(arg)) != null && words.Length > 2) Send(target, words[2], words.Skip(3).ToArray());
				break;
			case "key":
				foreach (string key in arg.Split('+'))
				{
					KeyCode code;
					if (Enum.TryParse(key, true, out code)) Input.Press(code);
					else Console.WriteLine("unknown key " + key);
				}
				break;
			case "type":
				tk2dTextMesh field = (target = Target(arg)) == null ? null : target.GetComponent<tk2dTextMesh>();
				// Splitting into at most three pieces keeps the rest of the line whole. For
				// example, "type Name hello world" sets the text to "hello world".
				if (field != null) field.text = words.Length > 2 ? line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries)[2] : "";
				break;
			case "click":
				// The button goes down this frame with the pointer over the object.
				if ((target = Target(arg)) == null) break;
				string mouse = words.Length > 2 ? words[2] : "Mouse0";
				Input.Hold(mouse);
				target.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
				Input.Release(mouse);
				break;
			case "hold":
				// A fourth word sets the pointer's x before the hold starts.
				if (words.Length > 3) Input.mousePosition = new Vector3(float.Parse(words[3], CultureInfo.InvariantCulture), 0, 0);
				Input.Hold(arg);
				Frames(float.Parse(words[2], CultureInfo.InvariantCulture));
				Input.Release(arg);
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0);
				break;
			case "wait":
				Frames(float.Parse(arg, CultureInfo.InvariantCulture));
				// "wait" has already stepped its frames, so it skips the extra frame below.
				return true;
			case "scene":
				Application.LoadLevel(arg);
				break;
			case "look":
				Look();
				// "look" only reads the scene, so no frame passes.
				return true;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return true;
		}
		// Every other command is followed by one frame, so its effect shows before the next line
		// is read.
		string scene = Application.loadedLevelName;
		Engine.Frame();
		// A scene that loaded at the end of that frame starts in the next, before the player looks.
		if (Application.loadedLevelName != scene) Engine.Frame();
		return true;
	}

	// A public method wired to a button, with the arguments the wiring gives it.
	static void Send(GameObject target, string method, string[] args)
	{
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		{
			// The first behaviour with a public instance method of that name and the same number
			// of parameters gets the call. Each word is converted to its parameter's type, so
			// "send Button SetLevel 3" passes the int 3.
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
			if (m == null || m.GetParameters().Length != args.Length) continue;
			m.Invoke(script, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
			return;
		}
		Console.WriteLine("no method " + method + " on " + target.name);
	}

	// Each active object that shows a text or a sprite, with it.
	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			Renderer r = go.GetComponent<Renderer>();
			// A disabled renderer or a zero x or y scale counts as not shown.
			if (r != null && !r.enabled) continue;
			if (go.transform.localScale.x == 0 || go.transform.localScale.y == 0) continue;
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
			tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
			string path = go.transform.parent == null ? go.name : go.transform.parent.name + "/" + go.name;
			// A fully transparent text or sprite is left out of the listing.
			if (text != null && text.color.a <= 0) text = null;
			if (sprite != null && sprite.color.a <= 0) sprite = null;
			if (text != null) Console.WriteLine("  " + path + ": \"" + text.text.Replace("\n", "\\n") + "\"");
			string turned = go.transform.eulerAngles.z == 0 ? "" : " turned " + Math.Round(go.transform.eulerAngles.z);
			if (sprite != null) Console.WriteLine("  " + path + ": [" + sprite.spriteName + "]" + turned);
			// This tests the components, not the cleared locals, so a transparent text or sprite
			// never prints a tint.
			if (r != null && r.material.color != Color.white && go.GetComponent<tk2dTextMesh>() == null && go.GetComponent<tk2dBaseSprite>() == null)
				Console.WriteLine("  " + path + ": " + r.material.color);
		}
	}
}
