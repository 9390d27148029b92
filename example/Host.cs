// The host's part of the engine: it reads commands, feeds them to the game as input, collisions and frames, and shows
// the scene's state.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// buildScene must be set before the first Load, because Load builds every scene, "intro"
	/// included, through it.
	/// </summary>
	public static void Start(string prefsFile)
	{
		Engine.Reset(prefsFile);
		Engine.buildScene = Scenes.Build;
		Engine.Load("intro");
	}

	public static void Run(TextReader input)
	{
		string line;
		// The loop stops at the end of the input, or once the game has set Engine.quit through
		// Application.Quit, even with lines left unread.
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			// A missing object, an unknown scene or an unknown touch phase ends in an
			// ArgumentException, whose message is printed before the next line; other exceptions
			// are not caught here.
			try { Console.Write(Do(line)); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
	}

	//runs one command line; returns what it shows
	public static string Do(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		string name = string.Join(" ", w.Skip(1)); //the one object's name, which may hold spaces
		switch (w[0])
		{
			case "load": Engine.Load(w[1]); Engine.Frame(); break;
			case "platform": Application.platform = w[1] == "android" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer; break;
			// Each frame is 0.02 s of game time, so "wait 0.5" runs 25 frames and a wait under
			// 0.01 s runs none.
			case "wait": for (int i = 0; i < Math.Round(number(w[1]) / 0.02); i++) Engine.Frame(); break;
			case "mouse": Engine.mousePosition = new Vector3(number(w[1]), number(w[2]), 0); break;
			// The press goes straight to the named object, with no raycast from the mouse
			// position, and one frame follows.
			case "down": find(name).SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver); Engine.Frame(); break;
			case "up": find(name).SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver); Engine.Frame(); break;
			// The words come in threes, phase x y, all touches in one frame: "touch began 10 20
			// moved 30 40" gives two; an incomplete last group is ignored.
			case "touch": touch(Enumerable.Range(0, (w.Length - 1) / 3).Select(i => touchAt(w[1 + 3 * i], number(w[2 + 3 * i]), number(w[3 + 3 * i]))).ToArray()); break;
			case "tap":
				Vector3 point = screenPoint(find(name));
				// This takes two frames: the finger goes down on the object's screen point in one
				// and lifts in the next.
				touch(touchAt("began", point.x, point.y));
				touch(touchAt("ended", point.x, point.y));
				break;
			case "scroll": Engine.scrollWheel = number(w[1]); Engine.Frame(); Engine.scrollWheel = 0; break;
			case "collide": contact("OnCollisionEnter", find(w[1]), find(w[2])); break;
			case "touching": contact("OnCollisionStay", find(w[1]), find(w[2])); break;
			// The first letter of the phase word is capitalised, so "trigger enter a b" sends
			// OnTriggerEnter, and each object receives the other's Collider.
			case "trigger": both("OnTrigger" + char.ToUpper(w[1][0]) + w[1].Substring(1), find(w[2]), find(w[3]), other => other.GetComponent<Collider>()); break;
			// With a name, this details that object; without one, it lists the path of each object
			// in the scene, one per line.
			case "show": return w.Length > 1 ? show(find(name)) : string.Join(Environment.NewLine, Engine.objects.Select(o => path(o.transform))) + Environment.NewLine;
			case "prefs": return string.Join(Environment.NewLine, PlayerPrefs.all()) + Environment.NewLine;
			default: return "unknown command: " + line + Environment.NewLine;
		}
		return "";
	}

	static float number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject find(string name) { return GameObject.Find(name) ?? throw new ArgumentException("no object " + name); }

	static Touch touchAt(string phase, float x, float y) { return new Touch { phase = Enum.Parse<TouchPhase>(phase, true), position = new Vector2(x, y) }; }

	//touches for one frame; as on a phone, the mouse follows the first finger
	static void touch(params Touch[] touches)
	{
		Engine.touches = touches;
		Engine.mousePosition = touches[0].position;
		Engine.Frame();
		Engine.touches = new Touch[0];
	}

	static void contact(string message, GameObject a, GameObject b)
	{
		// The contact point is the midpoint of the two positions: (0,0,0) and (2,0,4) give
		// (1,0,2).
		Vector3 point = (a.transform.position + b.transform.position) / 2;
		both(message, a, b, other => new Collision(other, point));
	}

	//the message on each of the two objects, about the other one; then one frame
	static void both(string message, GameObject a, GameObject b, Func<GameObject, object> about)
	{
		a.SendMessage(message, about(b), SendMessageOptions.DontRequireReceiver);
		b.SendMessage(message, about(a), SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	public static Vector3 screenPoint(GameObject o)
	{
		GUIElement element = o.GetComponent<GUIElement>();
		// A GUI element's point is its rectangle's centre: the intro logo on the 800 by 480 screen
		// spans 272..528 by 112..368, giving (400, 240).
		if (element) return new Vector3(element.screenRect.x + element.screenRect.width / 2, element.screenRect.y + element.screenRect.height / 2, 0);
		return Camera.main.WorldToScreenPoint(o.transform.position);
	}

	static string path(Transform t) { return t.parent ? path(t.parent) + "/" + t.gameObject.name : t.gameObject.name; }

	static string show(GameObject o)
	{
		StringBuilder text = new StringBuilder(path(o.transform) + " tag=" + o.tag + " position=" + o.transform.position);
		if (!o.GetComponent<GUIElement>() && !o.GetComponent<Camera>() && Camera.main) text.Append(" screen=" + screenPoint(o));
		foreach (Component c in o.GetComponents<Component>()) text.Append(Environment.NewLine + "  " + c);
		return text + Environment.NewLine;
	}
}
