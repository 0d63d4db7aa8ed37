/*
 * Turns the player toward each new tap or Space press. It plays a step sound and tweens the
 * player's z rotation to the angle from the screen centre to the pointer, once per press.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMove : MonoBehaviour {
	bool isTap;
	public GameObject player;
	Vector3 mousePos;
	public Animator anim;
	bool canMove = true;
	float moveTime = 1.6f;

	// Use this for initialization
	void Start () {
		isTap = false;
		canMove = true;
		Vars.ChangeMood(0);

		GameObject scoreObj = GameObject.FindGameObjectWithTag("ScoreTxt");
		Text scoreTxt = scoreObj.GetComponent<Text>();
		scoreTxt.text = Vars.score.ToString();
	}

	void OnGUI () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
		{
			if (!isTap)
			{
				isTap = true;
			}
		}

		
		if (Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0))
		{
			if (isTap)
			{
				isTap = false;
				// canMove is re-armed only on release, so holding the button gives one move, not
				// one per frame.
				canMove = true;
			}
		}
		
		if (isTap && canMove)
		{
			canMove = false;
			MakeMove();
		}
	}
	
	void MakeMove()
	{
		if (Vars.isOver)
		{
			return;
		}

		SFXPlayer sfxP = GameObject.FindGameObjectWithTag("SFXPlayer").GetComponent<SFXPlayer>();
		sfxP.snd_step();

		float mx = Input.mousePosition.x, my = Input.mousePosition.y;
		float sx = Screen.width / 2f, sy = Screen.height / 2f;
		// Atan2 measures from the positive x axis, and subtracting 90 measures from straight up
		// instead: a tap directly right of centre gives 0 - 90 = -90 degrees.
		float rot = Mathf.Atan2(my - sy, mx - sx) * Mathf.Rad2Deg - 90;
		
		print ("rot = " + rot);
		iTween.RotateTo(player, iTween.Hash("z", rot, "easeType", iTween.EaseType.easeOutQuart, "time", moveTime, "oncomplete", "MoveOverEvent", "oncompletetarget", gameObject));
	}

	void MoveOverEvent() {
	}
}
