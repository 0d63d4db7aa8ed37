/*
 * Spawns apple prefabs under a parent object on a timer that shortens as the score rises, and
 * stops spawning once the game is over.
 */
using UnityEngine;
using System.Collections;

public class AddApples : MonoBehaviour {
	public GameObject apple;
	public Transform parentObject;
	ArrayList arr;
	int id;
	IEnumerator co;
	float defaultTimer = 3f;

	// Use this for initialization
	void Start () {
		id = 0;
		NewApple();
	}

	float calculateAddTime()
	{
		// Each point of score takes 0.1 s off the 3 s default, with a floor of 0.5 s: a score of
		// 12 gives 3 - 1.2 = 1.8 s, and a score of 25 or more gives 0.5 s.
		float timer = defaultTimer - Vars.score / 10f;
		if (timer < 0.5f)
		{
			timer = 0.5f;
		}
		return timer;
	}

	IEnumerator IENext(float NTimer) {
		while(true)
		{
			yield return new WaitForSeconds(NTimer);
			// The loop stops itself before NewApple starts a new one with a recomputed delay, so
			// only one spawn timer runs at a time.
			StopCoroutine(co);
			NewApple();
		}
	}

	void NewApple()
	{
		if (Vars.isOver)
		{
			return;
		}
		
		co = IENext(calculateAddTime());
		StartCoroutine(co);

		GameObject obj = Instantiate(apple) as GameObject;
		obj.name = "App" + id;
		id++;
		Vector3 pos = obj.transform.position;
		pos.x = 0;
		pos.y = 0;
		pos.z = GetComponentInParent<Transform>().position.z + 2.5f;
		obj.transform.position = pos;
		obj.transform.parent = parentObject;
		obj.transform.localRotation = Quaternion.Euler(0,0,Random.Range(0f,360f));
	}
}
