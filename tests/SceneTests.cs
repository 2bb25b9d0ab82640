/*
 * These tests open the menu, level list, digit and demo scenes built in example/Program.cs. They
 * feed mouse drags, arrow keys and waits, then check camera and object positions and script
 * fields. A held mouse is moved by sending another down command, and each frame adds 1/60 s.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void PlayLoadsTheLevelList()
	{
		Load("menu");
		// GUI rects count y from the top, so this press lands at GUI y 480 - 190 = 290.
		Tap(450, 190);
		Assert.EndsWith("loaded menu\nloaded levels\n", Printed.Replace("\r", ""));
	}
}

public class SlideTests
{
	static float Y() { return Obj("Main Camera").transform.position.y; }

	[Fact]
	public void ADragScrollsAtEightUnitsASecond()
	{
		Load("levels");
		// The second down moves the held mouse 160 pixels up. The scroll runs 31 frames, the
		// move's own frame plus the 30 of the wait, so the expected height is 8 × 31 / 60.
		Do("down 400 240", "down 400 400", "wait 0.5");
		Assert.Equal(8f * 31 / 60, Y(), 3);
		Do("up");
	}

	[Fact]
	public void TheListStopsAtBothEndsAndStaysFrozenUntilRelease()
	{
		Load("levels");
		// A 60-pixel drag is 60 × 10 / 480 = 1.25 units, under the 2-unit threshold, so nothing
		// scrolls.
		Do("down 400 240", "down 400 300", "wait 0.5"); // under 2 units
		Assert.Equal(0f, Y());
		Do("down 400 400", "wait 3");
		// 12.7872 is where the list stops at its top end.
		Assert.Equal(12.7872f, Y());
		Do("down 400 100", "wait 1");
		// Reversing the drag while still held leaves the camera where it stopped.
		Assert.Equal(12.7872f, Y());
		// Only after a release can a new drag scroll down to the lower end.
		Do("up", "down 400 400", "down 400 100", "wait 4");
		Assert.Equal(-12.6015f, Y());
		Do("up");
	}
}

public class NumbersTests
{
	[Fact]
	public void ArrowsPickAColumnAndStepItsDigit()
	{
		Load("numbers");
		// The first RightArrow picks column 2 and two UpArrows step its digit to 2; digit2 glides
		// toward y 2 over the wait, hence the 1-digit precision.
		Do("key RightArrow", "key UpArrow", "key UpArrow", "wait 2.5");
		Assert.Equal(2, Get<Numbers>("Numbers").prov);
		Assert.Equal(2f, Obj("digit2").transform.position.y, 1);
		Assert.Equal(0f, Obj("digit1").transform.position.y);
	}

	[Fact]
	public void DigitsStayWithin0To9AndColumnsWithin0To3()
	{
		Load("numbers");
		var numbers = Get<Numbers>("Numbers");
		// LeftArrow at the first column and DownArrow at digit 0 change nothing.
		Do("key LeftArrow", "key DownArrow");
		Assert.Equal(0f, numbers.n1.y);
		for (int i = 0; i < 10; i++) Do("key UpArrow");
		Assert.Equal(9f, numbers.n1.y);
		Assert.Equal(9, numbers.prov);
		// Four RightArrows from the first column stop at the fourth, so UpArrow steps n4 to 1 and
		// prov shows that digit.
		Do("key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "key UpArrow");
		Assert.Equal(1f, numbers.n4.y);
		Assert.Equal(1, numbers.prov);
	}
}

public class EffectTests
{
	[Fact]
	public void ParticlesGoOnTheirSortingLayers()
	{
		Load("level1");
		Assert.Equal("New Layer 1", Get<ParticleRenderer>("particles").sortingLayerName);
		Assert.Equal("Default", Get<ParticleRenderer>("particles2").sortingLayerName);
	}

	[Fact]
	public void TheCameraCirclesTheCentreWhileRotatingAndTheEffectStartsTurned()
	{
		Load("demo");
		var camera = Obj("Main Camera").transform;
		float start = camera.eulerAngles.y;
		Do("wait 1");
		float angle = camera.eulerAngles.y;
		// The camera turns 30 degrees a second.
		Assert.Equal(start + 30f, angle, 3);
		// Turning (0, 0, -10) about the y axis through the origin by angle a gives x = -10 sin a
		// and z = -10 cos a.
		Assert.Equal(-10f * MathF.Sin(angle * MathF.PI / 180f), camera.position.x, 3);
		Assert.Equal(-10f * MathF.Cos(angle * MathF.PI / 180f), camera.position.z, 3);
		CFX_Demo_RotateCamera.rotating = false;
		Do("wait 1");
		// rotating is static, so it is set back to true for tests that run later.
		CFX_Demo_RotateCamera.rotating = true;
		Assert.Equal(angle, camera.eulerAngles.y);
		var turned = Obj("effect").transform.eulerAngles;
		Assert.Equal((0f, 0f), (turned.x, turned.z));
		// The effect is turned only about y, by a random angle above zero.
		Assert.InRange(turned.y, 0.0001f, 360f);
	}

	[Fact]
	public void ScreensHoldsTheScreenSize()
	{
		Load("level1");
		var screens = Get<Screens>("Screens");
		Assert.Equal((800f, 480f), (screens.screenX, screens.screenY));
	}
}
