/*
 * Builds a scene's objects when the engine asks: Build sends index 0 to the menu, 1 to the round
 * and any other index to the tween demo. The menu and the round both start with Common, and the
 * builder then wires the navigator it returns to buttons and text. Templates go through
 * Engine.Prefab, which takes them out of the scene so that only their Instantiate copies run. Clip
 * gives an object an Animator with one timed event that calls a method by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The scenes' builders: only the objects, tags and components that the scripts look up or
// reference, with placeholder art, and the clip events that the scenes' animations hold.
public static class Scenes
{
	public static void Build(int scene)
	{
		if (scene == 0)
			Menu();
		else if (scene == 1)
			Round();
		else
			Tweens();
	}

	/// <summary>
	/// The new object is already in the scene when it is created, and a null parent leaves it at
	/// the root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent?.transform);
		return go;
	}

	static GameObject Art(string name, GameObject parent = null)
	{
		var go = Obj(name, parent);
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// Clips("step", 3) gives three clips named step0, step1 and step2.
	/// </summary>
	static AudioClip[] Clips(string name, int count) => Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();

	static Animator Clip(GameObject go, float time, string method, string arg)
	{
		var anim = go.AddComponent<Animator>();
		anim.events.Add((time, method, arg));
		return anim;
	}

	static GameNavigation Common()
	{
		var fader = Obj("Fader", null, "Fader");
		// The same Image serves as the fader's img and is then coloured black.
		fader.AddComponent<SceneFadeInOut>().img = fader.AddComponent<Image>();
		fader.GetComponent<Image>().color = new Color(0, 0, 0);
		Obj("ADS", null, "ADS").AddComponent<AdManager>();
		return Obj("Navigator", null, "Navigator").AddComponent<GameNavigation>();
	}

	static void Menu()
	{
		var nav = Common();
		Obj("Play");
		nav.sndTxt = Obj("Sound").AddComponent<Text>();
		nav.sndTxt.text = "SOUND IS ON";
		Obj("Menu").AddComponent<FirstMenuScript>();
	}

	static void Round()
	{
		var nav = Common();
		nav.over = Obj("over");
		nav.cont = Obj("cont", nav.over);
		nav.cont.transform.localPosition = new Vector3(-300, 0, 0);
		nav.play = Obj("play", nav.over);
		nav.play.transform.localPosition = new Vector3(300, 0, 0);
		Obj("HSText", nav.over, "HSText").AddComponent<Text>();
		// Hiding over after its children are built makes Engine.Find, and so Host's click and
		// show, treat the continue and play buttons as not shown until over is activated.
		nav.over.SetActive(false);
		Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
		Obj("ScoreTxt", null, "ScoreTxt").AddComponent<Text>();
		Obj("Pod", null, "Pod").AddComponent<Image>();
		var face = Obj("Face", null, "Face");
		Obj("Face1", face);
		Obj("Face2", face);
		Obj("Face3", face);
		var sfx = Obj("SFXPlayer", null, "SFXPlayer").AddComponent<SFXPlayer>();
		sfx.but = Clips("but", 1);
		sfx.item = Clips("item", 1);
		sfx.grab = Clips("grab", 4);
		sfx.step = Clips("step", 3);
		sfx.voice = Clips("voice", 3);
		var music = Obj("Music");
		music.AddComponent<MusicControl>();
		Obj("Air", music).AddComponent<AudioSource>();
		Obj("WaterMuz", music).AddComponent<AudioSource>();

		var game = Obj("Game");
		game.AddComponent<FirstGameScript>();
		game.AddComponent<ChangeGameSize>();
		var water = Obj("Water", game);
		var addWater = water.AddComponent<AddWater>();
		addWater.parentObject = water.transform;
		// The tile is taken out of the scene before any frame runs, so it is never woken itself.
		addWater.water = Engine.Prefab(Art("Tile"));
		var circ = Obj("Circ", game);
		circ.AddComponent<CircTween>().circ = circ;
		var player = Obj("Player", game, "Player");
		var move = player.AddComponent<PlayerMove>();
		move.player = player;
		move.anim = player.AddComponent<Animator>();
		var reach = player.AddComponent<Collider2D>();
		reach.radius = 0.3f;
		// The player's reach is a circle of radius 0.3, centred 1.5 units along the player's local
		// y axis and scaled and turned with the player.
		reach.offset = new Vector3(0, 1.5f, 0);
		var steps = Obj("Steps", game);
		var addSteps = steps.AddComponent<AddSteps>();
		addSteps.parentObject = steps.transform;
		addSteps.step = StepPrefab();
		var apples = Obj("Apples", game);
		var addApples = apples.AddComponent<AddApples>();
		addApples.parentObject = apples.transform;
		addApples.apple = ApplePrefab();
	}

	static GameObject StepPrefab()
	{
		var step = Obj("Step");
		var image = Obj("StepImage", step);
		var mc = image.AddComponent<StepMC>();
		mc.parentObject = step.transform;
		mc.steps = new[] { Art("Foot0", image), Art("Foot1", image) };
		return Engine.Prefab(step);
	}

	static GameObject ApplePrefab()
	{
		var group = Obj("App");
		var full = group.AddComponent<FullApple>();
		full.parentObject = group.transform;
		var fruit = Obj("App");
		// Two seconds after the apple's animator begins updating, ToRoll is sent to every
		// component on the apple.
		fruit.AddComponent<SingleApple>().anim = Clip(fruit, 2f, "ToRoll", null);
		fruit.AddComponent<Collider2D>().radius = 0.3f;
		full.startApple = Engine.Prefab(fruit);
		full.monsters = new[] { "crab", "octopus", "piran", "shark", "sword" }.Select(Monster).ToArray();
		return Engine.Prefab(group);
	}

	static GameObject Monster(string name)
	{
		var monster = Obj(name);
		var anim = Obj("Anim", monster);
		anim.AddComponent<MonsterFrame>();
		// A quarter second in, on15Frame is sent with the monster's name as its argument.
		Clip(anim, 0.25f, "on15Frame", name);
		return Engine.Prefab(monster);
	}

	static void Tweens()
	{
		var basics = Obj("Basics").AddComponent<Basics>();
		basics.cubeA = Obj("cubeA").transform;
		basics.cubeB = Obj("cubeB").transform;
		Obj("Sequences").AddComponent<Sequences>().target = Obj("target").transform;
	}
}
