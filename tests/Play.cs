using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as the start does, drives it with the start's commands and reads
// what it printed. Game state is static, so the start's own state is set back first.
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Time.timeScale = 1;
		Vars.needCont = 0;
		PlayerPrefs.SetInt("highScore", 0);
		Host.Begin();
	}

	protected string Output => output.ToString();
	protected int Lines(string text) => Output.Split('\n').Count(l => l.Contains(text));
	protected static GameObject Find(string name) => Engine.Find(name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();

	protected static void Near(float x, float y, float z, Vector3 v)
	{
		Assert.Equal(x, v.x, 2);
		Assert.Equal(y, v.y, 2);
		Assert.Equal(z, v.z, 2);
	}

	protected static void Run(params string[] commands)
	{
		foreach (var c in commands)
			Host.Run(c);
	}

	// Taps so that the creature faces a fruit group, or turns away from it by 180.
	protected static void Face(string group, float turn = 0)
	{
		double a = (Find(group).transform.rotation.eulerAngles.z + turn) * Math.PI / 180;
		Run($"tap {540 + 400 * Math.Cos(a)} {960 + 400 * Math.Sin(a)}");
	}
}
