/*
 * Plays the game from text commands. It registers the scenes, reads the saved preferences from
 * game.prefs beside the program, builds scene 0, then splits each input line into words for Play,
 * which gives Host the input and steps frames through Frame1. Frame1 collects the visible GUIText
 * strings into texts. Status prints a line and then clears both texts and Host.sounds, so each
 * status line reports only what appeared since the previous one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

// The start: does the host's part of Unity. It loads scene 0 and plays the player's commands from
// standard input, one a line, printing a status line after each.
public static class Program
{
	/// <summary>
	/// Game time advances by a fixed sixtieth of a second per frame, however long the real step
	/// takes.
	/// </summary>
	const float Frame = 1 / 60f;
	/// <summary>
	/// Holds each distinct text once, in the order it was first seen; Status empties it.
	/// </summary>
	static readonly List<string> texts = new List<string>();

	public static void Main ()
	{
		Scenes.Register();
		Host.UsePrefs(Path.Combine(AppContext.BaseDirectory, "game.prefs"));
		if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es") Host.language = SystemLanguage.Spanish;
		Host.Load(0);
		Status();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			Play(words);
			Status();
		}
		if (Host.quit) Console.WriteLine("the game quit");
	}

	static void Play (string[] w)
	{
		switch (w[0]) {
		case "wait":
			// The seconds become a frame count: "wait 0.5" gives 0.5 / (1/60) = 30 frames, and the
			// loop stops early if the game quits.
			for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Frame); n > 0 && !Host.quit; n--) Frame1();
			return;
		case "click": Host.Click(GameObject.Find(w[1])); break;
		case "tap":
			GameObject target = GameObject.Find(w[1]);
			// With no object of that name, the empty rect at (-1, -1) puts the tap at (-1, -1),
			// which lies outside every inset Scenes.Texture places at the origin.
			Rect r = target ? target.GetComponent<GUITexture>().pixelInset : new Rect(-1, -1, 0, 0);
			Host.Tap(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
			break;
		// Whatever word follows, "key" presses Escape.
		case "key": Host.PressKey(KeyCode.Escape); break;
		case "hold": Host.Hold(true); break;
		case "release": Host.Hold(false); break;
		case "steer": Host.SetAxis("Horizontal", float.Parse(w[1], CultureInfo.InvariantCulture)); break;
		case "touch": Host.MoveTouch(new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture))); break;
		case "send": GameObject.Find(w[1]).SendMessage(w[2]); break;
		default: Console.WriteLine("? wait S | click NAME | tap NAME | key escape | hold | release | steer X | touch DX DY | send OBJECT MESSAGE | quit"); return;
		}
		// Every other command runs exactly one frame so its input takes effect.
		Frame1();
	}

	// One frame, noting the texts on screen.
	static void Frame1 ()
	{
		Host.Step(Frame);
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (t.enabled && t.text != "" && !texts.Contains(t.text)) texts.Add(t.text);
	}

	static void Status ()
	{
		string life = "";
		foreach (VidaEnfermo v in UnityEngine.Object.FindObjectsOfType(typeof(VidaEnfermo))) life = " | life " + v.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture);
		Console.WriteLine("[" + Application.loadedLevelName + "] speed " + TranslateA.speed.ToString("0.0", CultureInfo.InvariantCulture) + life
			+ " | level " + PlayerPrefs.GetInt("level") + " | sounds: " + string.Join(" ", Host.sounds) + " | texts: " + string.Join(" / ", texts));
		Host.sounds.Clear();
		texts.Clear();
	}
}
