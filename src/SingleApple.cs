/*
 * Grows the apple in with an elastic tween and sets animator flags for fall, roll and water. It
 * reports rolling, the end of a fall and contact with the player back to its FullApple.
 */
using UnityEngine;

public class SingleApple : MonoBehaviour {
	public FullApple backScript;
	public Animator anim;
	float startScale;
	Vector3 startScaleVector;
	GameObject appObj;
	float halfScale = 0.5f;
	float endScale = 1f * Vars.smallSize;
	float waterScale = 0.7f;
	float startTime = 2f;
	float waterTime = 1f;

	// Use this for initialization
	void Start () {
		ToStart();
	}

	public void ToStart () {
		appObj = gameObject;
		// On the first call startScale is still 0, so the apple grows from nothing; after ToWater
		// it grows from half size.
		startScaleVector = new Vector3(startScale, startScale, startScale);
		appObj.transform.localScale = startScaleVector;
		iTween.ScaleTo(appObj, iTween.Hash("scale", new Vector3(endScale, endScale, endScale), "islocal", true, "time", startTime, "easeType", iTween.EaseType.easeOutElastic));
	}

	public void ToRoll()
	{
		anim.SetBool("ToRoll", true);
		backScript.Rolling();
	}

	public void ToFall()
	{
		anim.SetBool("ToFall", true);
	}

	public void ToWater()
	{
		anim.SetBool("ToEnd", true);
		startScale = halfScale;
		ToStart();
	}

	public void onFall() {
		backScript.KillApple(string.Empty);
	}


	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.tag == "Player")
		{
			print("hitApple");
			backScript.HitApple();

		}
	}

}
