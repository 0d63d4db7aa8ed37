/*
 * Runs one apple's life. It spawns the apple, moves it to rolling when SingleApple calls Rolling,
 * and lowers mood when iTween finishes the roll and calls InWater. Two seconds later the apple is
 * ready to be grabbed, and Update then spawns one random monster while the shared Vars.canGrab
 * flag allows it. The monster's callback reaches KillApple, which frees the flag. If the player
 * touches the apple, HitApple adds score and the next Update destroys the whole parent group.
 */
using UnityEngine;
using System.Collections;

public class FullApple : MonoBehaviour {
	public GameObject startApple;
	public GameObject[] monsters;
	public Transform parentObject;
	public GameObject MonsterGrab;
	SingleApple appScript;
	MonsterFrame monsterScript;
	GameObject app;
	GameObject grab;
	IEnumerator co;
	Vector3 pos;
	int stage;
	float timer;
	float[] timers;
	System.Action[] actions;
	bool readyForGrab;
	bool isDead;
	float rollTime = 5f;
	float minAppearX = 0.7f;
	float maxAppearX = 0.7f;
	float endRollX = 3f * Vars.smallSize;

	void Start () {
		actions = new System.Action[] {
			Appears,
			Falling,
			Rolling,
			InWater,
			Grab,
			KillAll
		};

		stage = 0;
		readyForGrab = false;
		isDead = false;
		timers = new[] { 5f, 2f, 1000f, 1f, 1000f, 99f };
		timer = timers[stage];

		Appears();
		// co is created here but started only in InWater; IEGrab waits 2 s, then stops itself and
		// calls Grab.
		co = IEGrab();
	}

	IEnumerator IEGrab() {
		while(true)
		{
			yield return new WaitForSeconds(2f);
			StopCoroutine(co);
			Grab();
		}
	}

	void Appears() {
		print("Appears");
		app = Instantiate(startApple) as GameObject;
		app.name = "App";
		app.transform.SetParent(parentObject);
		pos = app.transform.localPosition;
		// minAppearX equals maxAppearX, so the apple's x is always 0.7.
		pos.x = Random.Range(minAppearX, maxAppearX);
		pos.y = 0;
		pos.z = GetComponentInParent<Transform>().position.z;
		app.transform.localPosition = pos;
		app.transform.localRotation = Quaternion.identity;
		appScript = app.GetComponent<SingleApple>();
		appScript.backScript = this;
	}

	void Falling() {
		print("Falling");
		appScript.ToFall();
	}

	float calculateRollTime()
	{
		// Each 100 points trims 1 s from the 5 s roll, with a floor of 3 s: a score of 150 gives
		// 3.5 s, and 200 or more gives 3 s.
		float rt = rollTime - Vars.score/100f;
		if (rt < 3f)
		{
			rt = 3f;
		}
		return rt;
	}

	public void Rolling() {
		print("Rolling");
		pos.x = 0.5f;
		pos.z = 1;
		app.transform.localPosition = pos;
		// When the move ends, iTween calls InWater on this object by name, so that method name
		// must stay the same.
		iTween.MoveTo(app, iTween.Hash("x", endRollX, "islocal", true, "time", calculateRollTime(), "easeType", iTween.EaseType.easeInSine, "oncomplete", "InWater", "oncompletetarget", gameObject));
	}

	void InWater()
	{
		print("InWater");
		Vars.ChangeMood(-1);
		appScript.ToWater();
		StartCoroutine(co);
	}

	void Grab()
	{
		print("readyForGrab");
		readyForGrab = true;
	}

	void TimerToZero()
	{
		print("time to zero");
		timer = 0f;
	}

	public void HitApple()
	{
		Vars.AddScore ();
		isDead = true;
	}

	/// <summary>
	/// An empty name comes from SingleApple.onFall and plays no sound; otherwise the name picks a
	/// grab clip, and shark and sword share clip 0.
	/// </summary>
	public void KillApple(string monster)
	{
		Vars.canGrab = true;
		readyForGrab = false;
		Destroy(app);

		if (monster != string.Empty)
		{
			SFXPlayer sfxP = GameObject.FindGameObjectWithTag("SFXPlayer").GetComponent<SFXPlayer>();
			if (monster == Vars.CRAB)
			{
				sfxP.snd_grab(1);
			}
			if (monster == Vars.OCTOPUS)
			{
				sfxP.snd_grab(3);
			}
			if (monster == Vars.PIRAN)
			{
				sfxP.snd_grab(2);
			}
			if (monster == Vars.SHARK)
			{
				sfxP.snd_grab(0);
			}
			if (monster == Vars.SWORD)
			{
				sfxP.snd_grab(0);
			}
		}
	}

	public void KillAll()
	{
		Destroy(parentObject.gameObject);
	}

	void Update () {
		if (!isDead)
		{
			if (!readyForGrab)
			{
				return;
			}
		
			// Only one apple at a time can claim the shared flag. Its monster is wired back to
			// this script so the monster can end this apple.
			if (Vars.canGrab)
			{
				Vars.canGrab = false;
				int ind = Random.Range(0, monsters.Length);
				print (ind);
				grab = Instantiate(monsters[ind]) as GameObject;
				grab.name = "App";
				grab.transform.parent = parentObject;
				pos = grab.transform.localPosition;
				pos.x = 0;
				pos.y = 0;
				pos.z = GetComponentInParent<Transform>().position.z;
				grab.transform.localPosition = pos;
				grab.transform.localRotation = Quaternion.identity;
				grab.transform.localScale = new Vector3(Vars.smallSize, Vars.smallSize, Vars.smallSize);
				Transform monsterAnim = grab.transform.Find("Anim");
				monsterScript = monsterAnim.GetComponent<MonsterFrame>();
				monsterScript.backScript = this;
			}
		}
		else {
			KillAll();
		}
	}
}
