using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLoadsTheLevelList()
	{
		Engine.AddScene("menu", () => new GameObject("Menu").AddComponent<Menu>());
		Engine.AddScene("levels", () => { });
		var output = new StringWriter();
		Console.SetOut(output);
		Application.LoadLevel("menu");
		Engine.Frame();
		// The Play rect's top left corner sits at mid-screen, counted from the top.
		Engine.Mouse(450, 190, true);
		Engine.Mouse(450, 190, false);
		Assert.Equal("levels", Application.loadedLevelName);
		Assert.EndsWith("loaded levels" + Environment.NewLine, output.ToString());
	}
}
