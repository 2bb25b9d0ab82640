using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes with the player's typed commands.
static class Play
{
	static StringWriter output;

	static Play() { Program.Register(); }

	// Opens a scene with no PlayerPrefs and the mouse released.
	public static void Load(string scene)
	{
		output = new StringWriter();
		Console.SetOut(output);
		Do("up");
		PlayerPrefs.DeleteAll();
		Do("load " + scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Command(command);
	}

	public static void Tap(float x, float y) { Do("down " + x + " " + y, "wait 0.1", "up"); }

	public static string Printed { get { return output.ToString(); } }

	// Any object of the scene, active or not.
	public static GameObject Obj(string name) { return Engine.scene.First(g => g.name == name); }

	public static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
}
