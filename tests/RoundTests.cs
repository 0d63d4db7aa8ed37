/*
 * Plays whole rounds. The constructor clicks play and waits 0.1 s, so each test starts inside a
 * running round with App0 already spawned. Tests steer the creature with taps or Play.Face and set
 * Vars.score and Vars.mood directly to reach edge states. They end a round with
 * Vars.ChangeMood(-10), which takes mood from 10 to 0 and opens the game-over screen.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Play
{
	public RoundTests() => Run("click play", "wait 0.1");

	/// <summary>
	/// Keeps only the face objects present in the scene, so the result shows exactly which face is
	/// active.
	/// </summary>
	string[] Faces() => new[] { "Face1", "Face2", "Face3" }.Where(f => Find(f) != null).ToArray();

	[Fact]
	public void RoundStartsAtScoreZeroWithFullMood()
	{
		Assert.Equal("0", Get<Text>("ScoreTxt").text);
		Assert.Equal(10, Vars.mood);
		Assert.Equal(1, Find("Pod").transform.localScale.x);
		Assert.Equal(Color.green, Get<Image>("Pod").color);
		Assert.Equal(new[] { "Face3" }, Faces());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TapTurnsTheCreatureTheShortWayWithAStep()
	{
		// A tap at the right edge, level with the centre, is logged as a -90 turn and ends at 270
		// degrees.
		Run("tap 1080 960", "wait 0.5");
		Assert.Contains("rot = -90", Output);
		Assert.Contains("play step", Output);
		Assert.InRange(Find("Player").transform.rotation.eulerAngles.z, 270.5f, 359f);
		Run("wait 1.2");
		Assert.Equal(270f, Find("Player").transform.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void HeldPressTurnsOnceAndNothingTurnsAfterTheRound()
	{
		// Holding the press for half a second produces only one turn, and after mood reaches zero,
		// taps and space produce no turn or step at all.
		Input.mousePosition = new Vector3(0, 960, 0);
		Input.mouse = true;
		Run("wait 0.5");
		Input.mouse = false;
		Run("wait 0.1");
		Assert.Equal(1, Lines("rot = "));
		Vars.ChangeMood(-10);
		Run("tap 1080 960", "space");
		Assert.Equal(1, Lines("rot = "));
		Assert.Equal(1, Lines("play step"));
	}

	[Fact]
	public void StepsAlternateFeetAtTheCreaturesAngleAndFadeAway()
	{
		Run("tap 1080 960", "wait 0.5");
		var steps = Engine.scene.Where(g => g.name == "Step").Select(g => g.transform.Find("StepImage").GetComponent<StepMC>()).ToList();
		Assert.True(steps.Count >= 2);
		Assert.NotEqual(steps[0].id, steps[1].id);
		// Each step hides the foot at its own id, and consecutive steps use different ids, so the
		// feet alternate.
		Assert.All(steps, s => Assert.False(s.steps[s.id].activeSelf));
		Assert.All(steps, s => Assert.InRange(s.transform.rotation.eulerAngles.z, 270f, 360f));
		Run("wait 1");
		Assert.InRange(steps[0].steps[1 - steps[0].id].GetComponent<Renderer>().material.color.a, 0.01f, 0.99f);
		Run("wait 3");
		Assert.DoesNotContain(Engine.scene, g => g.name == "Step");
	}

	[Fact]
	public void GroupsSpawnEveryThreeSeconds()
	{
		Assert.NotNull(Find("App0"));
		// No second group exists at 2.8 s, but one exists by 3.1 s.
		Run("wait 2.7");
		Assert.Null(Find("App1"));
		Run("wait 0.3");
		Assert.NotNull(Find("App1"));
	}

	[Fact]
	public void SpawnAndRollTimesStopAtTheirFloors()
	{
		// Turning away keeps the creature from catching the fruit, so the loss of mood shows when
		// the fruit reaches the water, between 4.4 s and 5.2 s.
		Face("App0", 180);
		// A score of 300 shortens the spawn interval: App2 exists by 3.7 s but App3 does not.
		Vars.score = 300;
		Run("wait 3.6");
		Assert.NotNull(Find("App2"));
		Assert.Null(Find("App3"));
		Run("wait 0.8");
		Assert.Equal(10, Vars.mood);
		Run("wait 0.8");
		Assert.Equal(9, Vars.mood);
	}

	[Fact]
	public void FruitGrowsRollsToTheWaterAndIsGrabbed()
	{
		Face("App0", 180);
		var fruit = Find("App0").transform.Find("App").gameObject;
		Run("wait 2.1");
		Assert.Equal(0.8f, fruit.transform.localScale.x, 2);
		Assert.Contains("Rolling", Output);
		Run("wait 4.95");
		Assert.Contains("InWater", Output);
		Assert.Equal(9, Vars.mood);
		Run("wait 2.45");
		Assert.DoesNotContain(fruit, Engine.scene);
		Assert.Matches("play grab[0-3] at volume 1", Output);
	}

	[Fact]
	public void EachMonsterPlaysItsOwnGrabClip()
	{
		var full = Get<FullApple>("App0");
		foreach (var (monster, clip) in new[] { ("crab", 1), ("octopus", 3), ("piran", 2), ("shark", 0), ("sword", 0) })
		{
			full.KillApple(monster);
			Assert.EndsWith($"play grab{clip} at volume 1", Output.Trim());
		}
		// An empty monster name plays no clip, which leaves the count at five.
		full.KillApple(string.Empty);
		Assert.Equal(5, Lines("play grab"));
	}

	[Fact]
	public void FacingARollingFruitCatchesIt()
	{
		var fruit = Find("App0").transform.Find("App").gameObject;
		// A trigger sent before the creature faces the fruit does not count as a catch.
		fruit.SendMessage("OnTriggerEnter2D", fruit.GetComponent<Collider2D>());
		Assert.DoesNotContain("hitApple", Output);
		Vars.mood = 5;
		Face("App0");
		Run("wait 6");
		Assert.Contains("hitApple", Output);
		Assert.Equal("1", Get<Text>("ScoreTxt").text);
		Assert.Equal(6, Vars.mood);
		Assert.Contains("Player animator trigger tEat", Output);
		Assert.Contains("play item0 at volume 1", Output);
		Assert.Contains("play voice", Output);
		Assert.Null(Find("App0"));
	}

	[Fact]
	public void MoodSetsTheBarColourAndOneFace()
	{
		// Mood 3 shows red and Face1, 4 to 6 show yellow and Face2, and 7 or more show green and
		// Face3. Mood 11 is clamped to 10, and the bar's width is mood divided by 10.
		foreach (var (mood, color, face) in new[] { (3, Color.red, "Face1"), (4, Color.yellow, "Face2"), (6, Color.yellow, "Face2"), (7, Color.green, "Face3"), (11, Color.green, "Face3") })
		{
			Vars.mood = mood;
			Vars.ChangeMood(0);
			Assert.Equal(Math.Min(mood, 10), Vars.mood);
			Assert.Equal(Vars.mood / 10f, Find("Pod").transform.localScale.x);
			Assert.Equal(color, Get<Image>("Pod").color);
			Assert.Equal(new[] { face }, Faces());
		}
	}

	[Fact]
	public void GameOverStopsTimeAndSavesABeatenHighScore()
	{
		// A score of 5 beats the high score of 0 that Play resets, so it is saved.
		Vars.score = 5;
		Vars.ChangeMood(-10);
		Assert.Contains("GAME OVER", Output);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("cont"));
		Assert.Equal("Your Score: 5\nNew Highscore: 5", Get<Text>("HSText").text);
		Assert.Equal(5, PlayerPrefs.GetInt("highScore"));
	}

	[Fact]
	public void WithoutAVideoOrANewHighScorePlayAgainIsCentred()
	{
		PlayerPrefs.SetInt("highScore", 9);
		Run("load 1");
		// With this video setup and a score of 3 below the stored 9, no continue button appears
		// and play again moves to the centre.
		Supersonic.Agent.initRewardedVideo(string.Empty, string.Empty);
		Vars.score = 3;
		Vars.ChangeMood(-10);
		Assert.Null(Find("cont"));
		Assert.Equal(new Vector3(0, 0, 0), Find("play").transform.localPosition);
		Assert.Equal("Your Score: 3\nHighscore: 9", Get<Text>("HSText").text);
		Assert.Equal(9, PlayerPrefs.GetInt("highScore"));
	}

	[Fact]
	public void PlayAgainStartsANewRoundAndKeepsTheHighScore()
	{
		Vars.score = 4;
		Vars.ChangeMood(-10);
		Run("click again", "wait 0.5");
		Assert.Null(Find("over"));
		Assert.Equal("0", Get<Text>("ScoreTxt").text);
		Assert.Equal(4, Vars.highScore);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ContinueShowsTheVideoAndKeepsTheScore()
	{
		Vars.score = 7;
		Vars.ChangeMood(-10);
		// Continuing goes back to the menu. The next round keeps the score of 7 but refills mood
		// to 10.
		Run("click continue", "wait 0.5");
		Assert.NotNull(Find("Menu"));
		Assert.Contains("rewarded video shown", Output);
		Run("click play", "wait 0.5");
		Assert.Equal("7", Get<Text>("ScoreTxt").text);
		Assert.Equal(10, Vars.mood);
	}
}
