/*
 * Turns text commands into frames and input: Begin sizes the screen, makes Scenes.Build the scene
 * builder and loads scene 0. Each Run line then loads a scene, waits, taps, presses space, clicks
 * a listed button or prints an object's state, with time advancing only in 1/60 s frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Does Unity's part: sets the screen, loads scenes, runs frames at 60 a second and passes on input.
public static class Host
{
	const float frame = 1 / 60f;

	// A button: the object that must be shown, and what its click sends to the Navigator.
	static readonly Dictionary<string, (string button, string method, object arg)> buttons = new Dictionary<string, (string, string, object)>
	{
		["play"] = ("Play", "GotoScene", 1),
		["again"] = ("play", "ClickPlayAgain", null),
		["continue"] = ("cont", "ClickContinue", null),
		["sound"] = ("Sound", "ChangeSound", null),
	};

	public static void Begin()
	{
		Screen.width = 1080;
		Screen.height = 1920;
		Engine.build = Scenes.Build;
		Run("load 0");
	}

	public static void Run(string line)
	{
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.Length > 0 ? a[0] : string.Empty)
		{
			case "load":
				Application.LoadLevel(int.Parse(a[1]));
				// LoadLevel only queues the scene. The first frame ends by clearing the old scene
				// and building the new one, and the second wakes and starts the new objects.
				Engine.Frame(frame);
				Engine.Frame(frame);
				break;
			case "wait":
				// Seconds become whole frames, rounded: "wait 0.5" runs 30.
				for (int i = (int)Math.Round(float.Parse(a[1]) * 60); i > 0; i--)
					Engine.Frame(frame);
				break;
			case "tap":
				Input.mousePosition = new Vector3(float.Parse(a[1]), float.Parse(a[2]), 0);
				Press(ref Input.mouse);
				break;
			case "space":
				Press(ref Input.space);
				break;
			case "click":
				var b = buttons[a[1]];
				if (Engine.Find(b.button) != null)
					GameObject.FindGameObjectWithTag("Navigator").SendMessage(b.method, b.arg);
				else
					Console.WriteLine(a[1] + " is not shown");
				break;
			case "show":
				Show(a[1]);
				break;
		}
	}

	/// <summary>
	/// The key or button is held for one frame and released for the next, so a script sees the
	/// press on the first frame and the release on the second.
	/// </summary>
	static void Press(ref bool held)
	{
		held = true;
		Engine.Frame(frame);
		held = false;
		Engine.Frame(frame);
	}

	static void Show(string name)
	{
		var g = Engine.Find(name);
		if (g == null)
		{
			Console.WriteLine(name + " is not shown");
			return;
		}
		var t = g.transform;
		var text = g.GetComponent<Text>();
		var color = text?.color ?? g.GetComponent<Image>()?.color ?? g.GetComponent<Renderer>()?.material.color;
		Console.WriteLine($"{name}: position {t.position} rotation {t.rotation.eulerAngles.z:0.####} scale {t.localScale}"
			+ (text != null ? $" text \"{text.text}\"" : string.Empty) + (color != null ? $" color {color}" : string.Empty));
	}
}
