// The start: does the engine's part for the game's scripts. Each argument is a step (see README);
// after each it prints what the stand-in engine recorded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

// Runs each command-line argument as a step on one Scene and prints the lines that Scene reports
// after it. A step either loads a game script by its type name, which runs Awake and then Start,
// or feeds input and runs frames; each frame sends Update and then makes two OnGUI passes. The
// invariant culture makes floats print and parse with a dot, so a reported time reads "1.5" and
// not "1,5".
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var scene = new Scene();
foreach (string step in args) {
	Console.WriteLine("== " + step);
	foreach (string line in scene.Step(step)) Console.WriteLine(line);
}

/// <summary>
/// Builds a scene for a script, drives its frames and feeds it clicks, touches and triggers.
/// </summary>
public class Scene {
	int frames;
	MonoBehaviour script;

	/// <summary>
	/// Engine state lives in statics, so each new Scene clears what an earlier one left, though
	/// PlayerPrefs and its file are left as they are.
	/// </summary>
	public Scene () {
		GameObject.scene.Clear();
		Screen.width = 480;
		Screen.height = 320;
		Time.time = 0;
		GUI.drawn.Clear();
		Application.levelsAsked.Clear();
		Application.urlsOpened.Clear();
	}

	public List<string> Step (string step) {
		string[] words = step.Split(':');
		// The word before the first colon picks the step, and the rest splits on commas:
		// "click:60,250" gives the numbers 60 and 250, and a bare script name gives none.
		float[] numbers = words.Skip(1).SelectMany(w => w.Split(',')).Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
		switch (words[0]) {
			case "frames":
				for (int i = 0; i < numbers[0]; i++) Frame();
				break;
			case "trigger":
				// This needs a script loaded by an earlier step. The message goes before the
				// frame, so the script sees the time of the last frame and not of the next one.
				script.gameObject.SendMessage("OnTriggerEnter");
				Frame();
				break;
			case "screen":
				Screen.width = (int)numbers[0];
				Screen.height = (int)numbers[1];
				break;
			case "touch":
				// The touch exists for this one frame only and is then cleared.
				Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(numbers[0], numbers[1]) } };
				Frame();
				Input.touches = new Touch[0];
				break;
			case "click":
				GUI.click = new Vector2(numbers[0], numbers[1]);
				Frame();
				break;
			case "scroll":
				GUI.scroll = new Vector2(numbers[0], 0);
				Frame();
				break;
			default:
				Load(typeof(BrainScript).Assembly.GetType(words[0]) ?? throw new ArgumentException("no such step or script: " + step));
				break;
		}
		return Report();
	}

	// A new scene keeps only the objects marked by DontDestroyOnLoad. The first one gets a BrainScript.
	void Load (Type type) {
		GameObject.scene.RemoveAll(o => !o.kept);
		GUI.drawn.Clear();
		var added = new List<GameObject>();
		// The check comes before adding, because BrainScript marks itself kept in Awake and so
		// outlives later loads.
		if (Object.FindObjectOfType(typeof(BrainScript)) == null) added.Add(Add("BrainScript", typeof(BrainScript)).gameObject);
		script = (MonoBehaviour)Add(type.Name, type);
		added.Add(script.gameObject);
		int prefabs = 0;
		foreach (FieldInfo field in type.GetFields()) {
			Type kind = field.FieldType;
			if (kind == typeof(GUIStyle) || kind == typeof(GUISkin) || kind == typeof(Texture2D)) {
				field.SetValue(script, Activator.CreateInstance(kind));
			} else if (kind == typeof(GUITexture)) {
				Component texture = Add(field.Name, kind);
				texture.transform.position = new Vector3(0.1f, 0.9f, 0);
				field.SetValue(script, texture);
			} else if (kind == typeof(Transform)) {
				// Transform fields get tagged objects that are never added to the scene: the first
				// is tagged "player", the second "player1" and the third "player2".
				var prefab = new GameObject(field.Name) { tag = prefabs == 0 ? "player" : "player" + prefabs };
				prefabs++;
				field.SetValue(script, prefab.transform);
			}
		}
		// Every added object gets Awake before any of them gets Start.
		foreach (GameObject o in added) o.SendMessage("Awake");
		foreach (GameObject o in added) o.SendMessage("Start");
	}

	static Component Add (string name, Type type) {
		var o = new GameObject(name);
		GameObject.scene.Add(o);
		return o.AddComponent(type);
	}

	void Frame () {
		// Frame 90, for example, sets the time to 1.5 seconds.
		Time.time = ++frames / 60f;
		// The loop runs over a copy, so objects created or destroyed during the calls don't break
		// it; any new ones get Update on the next frame.
		foreach (GameObject o in GameObject.scene.ToArray()) o.SendMessage("Update");
		// IMGUI runs OnGUI for the input event, which uses the click or scroll, then for the
		// repaint, which is what is recorded.
		for (int pass = 0; pass < 2; pass++) {
			GUI.drawn.Clear();
			foreach (GameObject o in GameObject.scene.ToArray()) {
				// The matrix is reset for each object, so a matrix that one script sets doesn't
				// move another script's drawing.
				GUI.matrix = Matrix4x4.identity;
				o.SendMessage("OnGUI");
			}
			GUI.click = null;
			GUI.scroll = Vector2.zero;
		}
	}

	List<string> Report () {
		var lines = new List<string>(GUI.drawn);
		// Distinct cuts a level asked for in both passes, or on several frames, down to one line;
		// the lists are then cleared so the next step reports only new requests.
		lines.AddRange(Application.levelsAsked.Distinct().Select(n => "LoadLevel " + n));
		lines.AddRange(Application.urlsOpened.Select(url => "OpenURL " + url));
		Application.levelsAsked.Clear();
		Application.urlsOpened.Clear();
		foreach (GameObject o in GameObject.scene) {
			foreach (GUITexture texture in o.components.OfType<GUITexture>()) lines.Add("GUITexture " + o.name + " inset " + texture.pixelInset);
			// Only tagged objects are listed, which leaves out the Transform-field objects from
			// Load because they are not in the scene.
			if (o.tag != null) lines.Add(o.name + " tag " + o.tag + " at " + o.transform.position + " rotation " + o.transform.rotation);
		}
		lines.Add("Money " + PlayerPrefs.GetInt("Money"));
		if (Object.FindObjectOfType(typeof(BrainScript)) is BrainScript brain) {
			lines.Add("BrainScript car " + brain.selectedPlayerCar + " race " + brain.selectedrace + " points " + brain.MoneyCount);
		}
		return lines;
	}
}
