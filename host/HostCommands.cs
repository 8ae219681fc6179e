// What the engine does with the player's and the platform's input: taps, the back key, tilt, time passing,
// physics contacts and platform messages; and what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class HostCommands
{
	public static void Start()
	{
		Scenes.Register();
		Engine.LoadNow("MainMenu");
	}

	public static void Run(string line)
	{
		try { Command(line); }
		catch (ArgumentException e) { Engine.Log(e.Message); }
	}

	static void Command(string line)
	{
		string[] w = line.Trim().Split(' ');
		switch (w[0])
		{
			case "click": Tap(w[1], ui => ui.onClick?.Invoke(ui.gameObject)); break;
			case "press": Tap(w[1], ui => ui.onPress?.Invoke(ui.gameObject, true)); break;
			case "release": Tap(w[1], ui => ui.onPress?.Invoke(ui.gameObject, false)); break;
			case "type":
				Find(w[1]).GetComponent<UIInput>().value = string.Join(" ", w.Skip(2));
				Engine.Frame();
				break;
			case "key":
				Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Engine.Frame();
				break;
			case "tilt": Input.acceleration.x = Number(w[1]); break;
			case "wait": Engine.Run(Number(w[1])); break;
			case "trigger":
			{
				GameObject go = Find(w[1]), other = Other(w[2]);
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnTriggerEnter", other.GetComponent<Collider>());
				UnityEngine.Object.Destroy(other);
				Engine.Frame();
				break;
			}
			case "crash":
			{
				GameObject go = Find(w[1]), other = Other("Untagged");
				Rigidbody body = go.GetComponent<Rigidbody>();
				var hit = new Collision
				{
					collider = other.GetComponent<Collider>(),
					relativeVelocity = w.Length >= 5 ? new Vector3(Number(w[2]), Number(w[3]), Number(w[4])) : body != null ? -body.velocity : Vector3.zero,
				};
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnCollisionEnter", hit);
				UnityEngine.Object.Destroy(other);
				Engine.Frame();
				break;
			}
			case "ride":
			{
				GameObject go = Find(w[1]), ground = Other(w.Length > 3 ? w[3] : "Road");
				go.GetComponent<Rigidbody>().velocity = go.transform.forward * (Number(w[2]) / 3.6f);
				foreach (WheelCollider wheel in go.GetComponentsInChildren<WheelCollider>()) wheel.ground = ground.GetComponent<Collider>();
				break;
			}
			case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
			case "send":
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				Engine.Frame();
				break;
			case "screen": Screen(); break;
			default: Engine.Log("unknown command: " + line); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The collider a trigger or contact comes from, as the physics engine would hand it over.
	static GameObject Other(string tag)
	{
		var go = new GameObject(tag) { tag = tag };
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	// A tap reaches the handler only on an active object whose button, if it has one, is enabled.
	static void Tap(string name, Action<UIEventListener> handler)
	{
		GameObject go = Find(name);
		UIButton button = go?.GetComponent<UIButton>();
		UIEventListener listener = go?.GetComponent<UIEventListener>();
		if (go == null || !go.activeInHierarchy) Engine.Log("no active " + name);
		else if (button != null && !button.isEnabled) Engine.Log(name + " is disabled");
		else if (listener == null) Engine.Log(name + " does nothing");
		else handler(listener);
		Engine.Frame();
	}

	static IEnumerable<GameObject> Ordered() { return Engine.Roots().SelectMany(Engine.Tree); }

	public static string PathOf(GameObject go)
	{
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}

	// The first active object of that name or path suffix, else the first inactive one.
	public static GameObject Find(string name)
	{
		var matches = Ordered().Where(g => g.name == name || PathOf(g).EndsWith("/" + name)).ToList();
		GameObject found = matches.FirstOrDefault(g => g.activeInHierarchy) ?? matches.FirstOrDefault();
		if (found == null) throw new ArgumentException("no object " + name);
		return found;
	}

	// Each active label's text and each active button, enabled or not, by object path.
	public static void Screen()
	{
		Engine.Log("-- screen: " + Engine.SceneName);
		foreach (GameObject go in Ordered().Where(g => g.activeInHierarchy))
		{
			UIButton button = go.GetComponent<UIButton>();
			UILabel label = go.GetComponent<UILabel>();
			if (button != null) Engine.Log(PathOf(go) + (button.isEnabled ? " [button]" : " [button, disabled]"));
			if (label != null && label.enabled) Engine.Log(PathOf(go) + ": " + label.text);
		}
	}
}
