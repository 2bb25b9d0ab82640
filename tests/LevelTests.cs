/*
 * These tests drive the level1 and level2 scenes from example/Program.cs through the Play helpers.
 * Load clears PlayerPrefs and the console capture and opens a scene, and Tap presses at a screen
 * point, waits 0.1 s and releases. Each test then checks object states, script fields, PlayerPrefs
 * and printed lines. A world point (x, y) sits at screen (400 + 48x, 240 + 48y): the camera's
 * orthographic size of 5 spreads 10 units over 480 pixels.
 */
using UnityEngine;
using Xunit;
using static Play;

// level1 and level2 as the example builds them; Start_Stop is at screen (736, 432).
public class GuiStartTests
{
	[Fact]
	public void ATapStartsTheRunAndASecondTapStopsIt()
	{
		Load("level1");
		// The sound preference is set after Load, because Load deletes all prefs; the stub
		// AudioSource prints "sound click" instead of playing.
		PlayerPrefs.SetInt("sound", 1);
		// Screen (736, 432) is world (7, 4), the Start_Stop button.
		Tap(736, 432);
		var run = Get<ball>("ball");
		Assert.True(run.start && run.m);
		Assert.False(Obj("Start").activeSelf);
		Assert.True(Obj("Stop").activeSelf);
		Assert.Contains("sound click", Printed);
		Do("wait 1");
		Assert.False(Obj("балка_1").activeSelf);
		Tap(736, 432);
		Assert.False(run.start);
		Assert.True(Obj("Start").activeSelf);
		Assert.False(Obj("Stop").activeSelf);
		// Stopping brings beams 1 to 3 back, including the one the run knocked out.
		for (int i = 1; i <= 3; i++) Assert.True(Obj("балка_" + i).activeSelf);
	}

	[Fact]
	public void StopBringsBackTheBeamsInTheDefaultBranchAndNoClickWithoutSound()
	{
		// The fourth beam hangs off the ball's path, so kills stop at 3 even though b is 4.
		Load("level2"); // b = 4
		Tap(736, 432);
		Do("wait 1.3");
		Assert.Equal(3, Get<Stars>("Stars").kills);
		Tap(736, 432);
		for (int i = 1; i <= 4; i++) Assert.True(Obj("балка_" + i).activeSelf);
		Assert.DoesNotContain("sound", Printed);
	}

	[Fact]
	public void AFinishedLevelHidesTheButtonsUntilKillsReturnToZeroAndTheMedalGoes()
	{
		Load("level2");
		Tap(736, 432);
		// After 4 s the ball has come to rest; 3 kills in level2 equal TwoStar, so a silver medal
		// is instantiated.
		Do("wait 4");
		var medal = Obj("silver(Clone)");
		Assert.True(Get<ball>("ball").end);
		Assert.False(Obj("Start").activeSelf || Obj("Stop").activeSelf);
		Assert.False(Get<CircleCollider2D>("Start_Stop").enabled);
		// Kills are zeroed directly, as ball.Update does when a run is stopped.
		Get<Stars>("Stars").kills = 0;
		Do("wait 0.1");
		// Destroy removes an object at the end of the first frame whose time has passed, so 0.1 s
		// (6 frames) is enough.
		Assert.DoesNotContain(medal, Engine.scene);
		Assert.False(Get<ball>("ball").end);
		Assert.True(Obj("Start").activeSelf);
		Assert.True(Get<CircleCollider2D>("Start_Stop").enabled);
		Tap(736, 432); // one tap starts the new attempt
		Assert.True(Obj("Stop").activeSelf);
		Assert.False(Obj("Start").activeSelf);
	}
}

public class BallTests
{
	[Fact]
	public void ARunKnocksOutBeamsAndAStopSendsTheBallHomeToCountFromZero()
	{
		Load("level1");
		var run = Get<ball>("ball");
		var stars = Get<Stars>("Stars");
		Do("wait 0.5");
		// Without a tap, ball.Update keeps the body kinematic, so it has not fallen from (-6, 3).
		Assert.Equal((-6f, 3f), (run.transform.position.x, run.transform.position.y));
		Tap(736, 432);
		// In 0.9 s the ball has reached only the first beam.
		Do("wait 0.9");
		Assert.Equal(1, stars.kills);
		Assert.False(Obj("балка_1").activeSelf);
		Tap(736, 432);
		// A stop sends the ball home, clears its velocity and resets kills to 0 in the same tap.
		Assert.Equal((-6f, 3f), (run.transform.position.x, run.transform.position.y));
		Assert.Equal((0f, 0f), (run.rigidbody2D.velocity.x, run.rigidbody2D.velocity.y));
		Assert.Equal(0, stars.kills);
		Tap(736, 432);
		Do("wait 3");
		Assert.Equal(3, stars.kills);
		Assert.True(run.end);
	}
}

public class TrampolineTests
{
	[Fact]
	public void TheBallIsThrownRightThenUpThenLeft()
	{
		Load("level1");
		Tap(736, 432);
		var body = Get<Rigidbody2D>("ball");
		Do("wait 1");
		// Exact equality holds because a trampoline sets this speed outright; it does not build up
		// from physics steps.
		Assert.Equal(20f, body.velocity.x);
		Do("wait 0.5");
		Assert.Equal(0f, body.velocity.x);
		// Batut_45m has taken away the rightward speed and thrown the ball upward.
		Assert.True(body.velocity.y > 0f);
		Do("wait 1.7");
		Assert.Equal(-20f, body.velocity.x);
	}

	[Fact]
	public void Batut45ThrowsABallMovingRightUpAndNeitherMovesABallAtRest()
	{
		Load("level1");
		// Screen (112, 192) is world (-6, -1), Batut_45, and (688, 144) is world (6, -2),
		// Batut_45m. A marker has a kinematic body, so its trigger pairs with the trampolines'
		// bodiless boxes.
		Tap(112, 192); // a tap marker enters each trampoline
		Tap(688, 144);
		var body = Get<Rigidbody2D>("ball");
		Assert.Equal((0f, 0f), (body.velocity.x, body.velocity.y));
		Get<ball>("ball").start = true;
		// At 10 units a second, 6 frames move the ball one unit to x -6.5. Its centre is then 0.5
		// from Batut_45's, under the 0.75 sum of half sizes, so they overlap.
		body.transform.position = new Vector3(-7.5f, -1f, 0f);
		body.velocity = new Vector2(10f, 0f);
		Do("wait 0.1");
		Assert.Equal(0f, body.velocity.x);
		Assert.True(body.velocity.y > 10f);
	}
}

public class StarsTests
{
	[Fact]
	public void GoldComesAtOnceIsSavedAndSoundsASecondLater()
	{
		Load("level1");
		PlayerPrefs.SetInt("sound", 1);
		Tap(736, 432);
		// All three beams fall within 1.25 s, so gold comes while the ball is still moving.
		Do("wait 1.25");
		var stars = Get<Stars>("Stars");
		Assert.True(stars.end && stars.gold);
		Assert.Equal(3, stars.stars);
		Assert.NotEqual((0f, 0f), (Get<Rigidbody2D>("ball").velocity.x, Get<Rigidbody2D>("ball").velocity.y));
		Assert.Contains(Engine.scene, g => g.name == "gold(Clone)");
		Assert.Equal(3, PlayerPrefs.GetInt("level1"));
		Assert.Equal(1, PlayerPrefs.GetInt("liv2"));
		Assert.DoesNotContain("sound star", Printed);
		// The star sound comes one second after the medal.
		Do("wait 1");
		Assert.Contains("sound star", Printed);
	}

	[Fact]
	public void SilverOrBronzeWhenTime2RunsOutIsSavedAndSilentWithoutSound()
	{
		Load("level2");
		// Without the floor the ball never rests, so the run is ended by the timer rather than by
		// the ball stopping: not yet at 9.8 s, but by 11.3 s.
		Obj("floor").SetActive(false); // the ball never rests
		Tap(736, 432);
		Do("wait 9.8");
		Assert.False(Get<Stars>("Stars").end);
		Do("wait 1.5");
		Assert.True(Get<Stars>("Stars").silver);
		Assert.Equal(2, PlayerPrefs.GetInt("level2"));
		Assert.Equal(1, PlayerPrefs.GetInt("liv3"));
		Assert.DoesNotContain("sound", Printed);
		Load("level2");
		Obj("floor").SetActive(false);
		// Without beam 2, kills in level2 reach 2, exactly OneStar, giving bronze.
		Obj("балка_2").SetActive(false); // kills reach OneStar exactly
		Tap(736, 432);
		Do("wait 11.3");
		Assert.True(Get<Stars>("Stars").bronza);
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
	}

	[Fact]
	public void SilverAtRestNeverReplacesASavedGold()
	{
		Load("level2");
		PlayerPrefs.SetInt("level2", 3);
		Tap(736, 432);
		Do("wait 4");
		Assert.True(Get<Stars>("Stars").silver);
		Assert.Equal(3, PlayerPrefs.GetInt("level2"));
		// liv3 stays unset when the saved result is kept.
		Assert.Equal(0, PlayerPrefs.GetInt("liv3"));
	}

	[Fact]
	public void BronzeNeverReplacesASavedSilver()
	{
		Load("level2");
		PlayerPrefs.SetInt("level2", 2);
		Obj("балка_2").SetActive(false); // two kills
		Tap(736, 432);
		Do("wait 4");
		Assert.True(Get<Stars>("Stars").bronza);
		Assert.Equal(2, PlayerPrefs.GetInt("level2"));
	}
}

public class ButtonTests
{
	[Fact]
	public void NextSavesTheNextLevelAndLoadsItThroughLoad()
	{
		Load("level1");
		// Screen (592, 432) is world (4, 4), the Next box; the Load scene is built between the two
		// levels.
		Tap(592, 432);
		Assert.EndsWith("loaded level1\nloaded Load\nloaded level2\n", Printed.Replace("\r", ""));
		Assert.Equal("level2", PlayerPrefs.GetString("level"));
	}

	[Fact]
	public void RestartReloadsTheLevelThroughLoad()
	{
		Load("level2");
		// Screen (496, 432) is world (2, 4), the Restart box.
		Tap(496, 432);
		Assert.EndsWith("loaded level2\nloaded Load\nloaded level2\n", Printed.Replace("\r", ""));
	}

	[Fact]
	public void EachTouchFlipsTheMusic()
	{
		Load("level1");
		// Screen (64, 432) is world (-7, 4), the Music box.
		Tap(64, 432);
		Assert.False(Obj("music").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Tap(64, 432);
		Assert.True(Obj("music").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
	}
}

public class PointTests
{
	[Fact]
	public void APressSpawnsAMarkerAtTheTapAndTheReleaseRemovesIt()
	{
		Load("level2");
		// Screen (400, 288) gives world x = 0 and y = (288 - 240) / 48 = 1.
		Do("down 400 288"); // world (0, 1)
		var marker = Obj("marker(Clone)");
		Assert.Equal((0f, 1f), (marker.transform.position.x, marker.transform.position.y));
		Do("up", "wait 0.1");
		Assert.DoesNotContain(marker, Engine.scene);
	}

	[Fact]
	public void NoMarkerOnceTheBallFlies()
	{
		Load("level2");
		Tap(736, 432);
		// Once the run has started, a press spawns no marker.
		Do("down 400 288", "up");
		Assert.DoesNotContain(Engine.scene, g => g.name == "marker(Clone)");
	}
}
