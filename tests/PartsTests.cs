/*
 * Checks single parts of the game one at a time. Play's constructor resets the static state,
 * captures console output and starts the host before each test body runs. Tests send text commands
 * through Run, then check scene objects found by name or lines the game printed to Output. A wait
 * is what lets frame-driven behaviour move forward, so each assertion comes after the wait it
 * depends on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : Play
{
	[Fact]
	public void SoundButtonFlipsTheLabelAndTheSetting()
	{
		// Clicking twice shows the button toggles both ways, and the label and Vars.isSound must
		// change together each time.
		Run("click sound");
		Assert.Equal("SOUND IS OFF", Get<Text>("Sound").text);
		Assert.False(Vars.isSound);
		Run("click sound");
		Assert.Equal("SOUND IS ON", Get<Text>("Sound").text);
		Assert.True(Vars.isSound);
	}

	[Fact]
	public void ScenesFadeInAndFadeOutToTheNextEvenWithTimeStopped()
	{
		var fader = Get<Image>("Fader");
		// The fade-in is expected to be halfway, at alpha 0.5, after 0.15 s and fully clear by
		// 0.65 s.
		Run("wait 0.15");
		Assert.Equal(0.5f, fader.color.a, 2);
		Run("wait 0.5");
		Assert.True(fader.color.a <= 0);
		// With the time scale at zero the fade-out still advances and the Game scene still loads,
		// so the fader cannot depend on scaled time.
		Time.timeScale = 0;
		Run("click play", "wait 0.05");
		Assert.InRange(fader.color.a, 0.2f, 0.3f);
		Run("wait 0.15");
		Assert.NotNull(Find("Game"));
	}

	[Fact]
	public void AdManagerOffersAndShowsTheVideo()
	{
		var ads = Get<AdManager>("ADS");
		Assert.True(ads.CanShow());
		ads.ShowAd();
		Assert.Contains("rewarded video shown", Output);
	}

	[Fact]
	public void ChartboostSettingsReachTheAndroidBridge()
	{
		ChartboostConfig.Instance.setAppId("app-1");
		ChartboostConfig.Instance.setAppSignature("sig-2");
		Assert.Contains("AndroidBridge.setChartboostAppId(app-1)", Output);
		Assert.Contains("AndroidBridge.setChartboostAppSignature(sig-2)", Output);
	}

	[Fact]
	public void MusicStartsSilentThenFollowsMusicKoef()
	{
		// Music starts at zero volume and, even with time stopped, reaches Vars.musicKoef within
		// 0.1 s.
		Time.timeScale = 0;
		Run("load 1");
		Assert.Equal(0, Get<AudioSource>("Air").volume);
		Assert.Equal(0, Get<AudioSource>("WaterMuz").volume);
		Run("wait 0.1");
		Assert.Equal(Vars.musicKoef, Get<AudioSource>("Air").volume);
		Assert.Equal(Vars.musicKoef, Get<AudioSource>("WaterMuz").volume);
	}

	[Fact]
	public void SoundEffectsPlayTheirClipsAtSoundKoef()
	{
		Run("load 1");
		var sfx = Get<SFXPlayer>("SFXPlayer");
		sfx.snd_but(0);
		sfx.snd_item(0);
		sfx.snd_grab(3);
		sfx.snd_step();
		sfx.snd_voice();
		Assert.Contains("play but0 at volume 1", Output);
		Assert.Contains("play item0 at volume 1", Output);
		Assert.Contains("play grab3 at volume 1", Output);
		// Step and voice each pick one of three clips, so only the clip family is matched.
		Assert.Matches("play step[0-2] at volume 1", Output);
		Assert.Matches("play voice[0-2] at volume 1", Output);
	}

	[Fact]
	public void WaterTilesFillTheGridAndTheWaterTurns()
	{
		Run("load 1", "wait 10");
		var tiles = Engine.scene.Where(g => g.name == "Tile").Select(g => g.transform).ToList();
		// One hundred tiles with corners at -20 and 16 and scale 4 form a 10 by 10 grid: -20, -16,
		// … 16 gives ten positions per axis.
		Assert.Equal(100, tiles.Count);
		Assert.Contains(tiles, t => t.localPosition.x == -20 && t.localPosition.y == -20);
		Assert.Contains(tiles, t => t.localPosition.x == 16 && t.localPosition.y == 16);
		Assert.All(tiles, t => Assert.Equal(4, t.localScale.x));
		Assert.All(tiles, t => Assert.Equal(0.25f, t.GetComponent<Renderer>().material.color.a));
		Assert.Equal(345.3f, Find("Water").transform.rotation.eulerAngles.z, 0);
	}

	[Fact]
	public void CirclePulsesToPoint95AndBack()
	{
		Run("load 1", "wait 1");
		Assert.Equal(0.95f, Find("Circ").transform.localScale.x, 2);
		Run("wait 1");
		Assert.Equal(1f, Find("Circ").transform.localScale.x, 2);
	}

	[Fact]
	public void FloatingTextShrinksFromTwoAndFadesToClear()
	{
		var go = new GameObject("Score");
		var text = go.AddComponent<Text>();
		var mover = go.AddComponent<ScoreTextMover>();
		Run("wait 0.05");
		mover.StartText("+1");
		Assert.Equal("+1", text.text);
		// At 0.33 s the text is still opaque and has shrunk from 2 to 1.6; the later range allows
		// a slight dip below zero alpha.
		Run("wait 0.33");
		Assert.Equal(1, text.color.a);
		Assert.Equal(1.6f, go.transform.localScale.x, 2);
		Run("wait 1.5");
		Assert.InRange(text.color.a, -0.05f, 0.01f);
	}

	[Fact]
	public void LogOverlayShowsNewestFirstAndCutsPast5000()
	{
		new GameObject("Log").AddComponent<DebugStuff.ConsoleToGUI>();
		Run("wait 0.05");
		Debug.Log("first");
		Debug.Log("second");
		Run("wait 0.05");
		Assert.StartsWith("second\nfirst\n", GUI.text);
		Debug.Log(new string('x', 5000));
		Run("wait 0.05");
		// A 5000-character line takes the overlay past its limit, and the text is expected to be
		// cut to exactly 4000 characters.
		Assert.Equal(4000, GUI.text.Length);
	}

	[Fact]
	public void BasicsCubesMoveByTheOffsetAndBackForever()
	{
		Run("load 2", "wait 1");
		// The waits add up from one second after load, so the positions are checked at 1, 2 and
		// 4.5 s.
		foreach (var (wait, x, y) in new[] { ("0", -2f, 2f), ("1", 0f, 0f), ("2.5", -1f, 1f) })
		{
			Run("wait " + wait);
			Near(x, y, 0, Find("cubeA").transform.position);
			Near(x, y, 0, Find("cubeB").transform.position);
		}
	}

	[Fact]
	public void SequenceRisesTurnsSquashesWhileMovingThenPlaysBack()
	{
		Run("load 2", "wait 1");
		var t = Find("target").transform;
		// The checks fall at 1, 2, 3 and 9 s after load; only the y scale squashes, to 0.2, while
		// the target moves right.
		foreach (var (wait, x, y, turn, height) in new[] { ("0", 2f, 2f, 135f, 1f), ("1", 4f, 2f, 135f, 0.2f), ("1", 2f, 2f, 135f, 1f), ("6", 0f, 0f, 0f, 1f) })
		{
			Run("wait " + wait);
			Near(x, y, 0, t.position);
			Near(0, turn, 0, t.rotation.eulerAngles);
			Near(1, height, 1, t.localScale);
		}
	}

	[Fact]
	public void GameFitsTheSmallerSideOfTheView()
	{
		Run("load 1");
		// Letting a frame pass after the view changes to 2000 by 1000 moves the game's scale from
		// 0.5625 to 1.
		Assert.Equal(0.5625f, Find("Game").transform.localScale.x);
		Screen.width = 2000;
		Screen.height = 1000;
		Run("wait 0.05");
		Assert.Equal(1f, Find("Game").transform.localScale.x);
	}
}
