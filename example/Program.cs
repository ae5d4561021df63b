// The start: does Unity's part for AdsControl; each command line runs a frame.
using System;
using UnityEngine;

// Hosts AdsControl at the console: a first instance gets Awake and Start, then each input line
// runs one command and one frame, FixedUpdate then OnGUI on AdsControl.Instance, until input ends.
AdsControl first = new GameObject ().AddComponent<AdsControl> ();
first.SendMessage ("Start");
for (string line; (line = Console.ReadLine ()) != null; ) {
	string[] w = line.Split (' ');
	switch (w[0]) {
	case "set": PlayerPrefs.SetInt (w[1], int.Parse (w[2])); break;
	case "get": Console.WriteLine (w[1] + " = " + PlayerPrefs.GetInt (w[1])); break;
	// Sets a public bool field by reflection, e.g. field gameover true.
	case "field": typeof (AdsControl).GetField (w[1]).SetValue (AdsControl.Instance, bool.Parse (w[2])); break;
	case "click": GUI.click = (float.Parse (w[1]), float.Parse (w[2])); break;
	case "wait": Time.Pass (float.Parse (w[1])); break;
	case "screen": Screen.width = int.Parse (w[1]); Screen.height = int.Parse (w[2]); break;
	case "showads": AdsControl.Instance.showAds (); break;
	case "scene":
		// Imitates a scene load: objects not kept by DontDestroyOnLoad are marked destroyed, then
		// a new AdsControl arrives as it would with the next scene.
		foreach (MonoBehaviour m in MonoBehaviour.all)
			if (!m.gameObject.kept)
				MonoBehaviour.Destroy (m.gameObject);
		new GameObject ().AddComponent<AdsControl> ();
		Console.WriteLine ($"AdsControl live: {MonoBehaviour.FindObjectsOfType (typeof (AdsControl)).Length}, first: {AdsControl.Instance == first}");
		break;
	case "": break;
	default: Console.WriteLine ("commands: set KEY N, get KEY, field NAME true|false, click X Y, wait S, screen W H, showads, scene"); break;
	}
	AdsControl.Instance.SendMessage ("FixedUpdate");
	AdsControl.Instance.SendMessage ("OnGUI");
	GUI.click = null;
}
