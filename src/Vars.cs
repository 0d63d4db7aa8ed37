/*
 * Holds game-wide static state shared by the scene scripts: score, high score, mood, flags and
 * tuning values. ResetVars starts a new run, and ResetContinue does the same but keeps the score.
 * AddScore and ChangeMood update both the state and the tagged UI objects, and mood falling below
 * 1 ends the game through GameNavigation.Finish. These methods look objects up by tag, so the
 * score text, player, SFX player, pod, face and navigator objects must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vars : MonoBehaviour {
	public static string CRAB = "crab";
	public static string SHARK = "shark";
	public static string OCTOPUS = "octopus";
	public static string SWORD = "sword";
	public static string PIRAN = "piran";
	public Text scoreTxt;
	public static float soundKoef = 1.0f;
	public static float musicKoef = 0.05f;
	public static bool canSpeak = false;
	public static float smallSize = 0.8f;
	public static bool canGrab = true;
	public static int score = 0;
	public static int defaultScore = 0;
	public static int highScore = 0;
	public static int needCont = 0;
	public static int defaultMood = 10;
	public static int mood = defaultMood;
	/// <summary>
	/// Integer division makes oneM 10 / 3 = 3, which splits mood into red 1-3, yellow 4-6 and green
	/// 7-10 bands.
	/// </summary>
	public static int oneM = defaultMood / 3;
	public static bool isSound = true;
	public static bool isOver = false;
	public static Animator anim;
	public static float lastRot = 0f;
	
	public static void ResetVars () {
		Time.timeScale = 1;
		highScore = PlayerPrefs.GetInt("highScore", 0);
		smallSize = 0.8f;
		canGrab = true;
		score = defaultScore;
		mood = defaultMood;
		oneM = defaultMood / 3;
		isSound = true;
		isOver = false;
		lastRot = 0f;
	}


	
	public static void ResetContinue () {
		Time.timeScale = 1;
		highScore = PlayerPrefs.GetInt("highScore", 0);
		smallSize = 0.8f;
		canGrab = true;
		mood = defaultMood;
		oneM = defaultMood / 3;
		isSound = true;
		isOver = false;
		lastRot = 0f;
	}

	public static void AddScore(int newscore = 1) {
		score += newscore;
		GameObject scoreObj = GameObject.FindGameObjectWithTag("ScoreTxt");
		Text scoreTxt = scoreObj.GetComponent<Text>();
		scoreTxt.text = score.ToString();
		ChangeMood(1);
		anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
		anim.SetTrigger("tEat");
		SFXPlayer sfxP = GameObject.FindGameObjectWithTag("SFXPlayer").GetComponent<SFXPlayer>();
		sfxP.snd_item(0);
		sfxP.snd_voice();
	}

	public static void ChangeMood(int addMood) {
		// Once isOver is set, further mood changes are ignored, so Finish runs only once per run.
		if (isOver)
		{
			return;
		}

		mood += addMood;
		GameObject podObj = GameObject.FindGameObjectWithTag("Pod");
		if (mood < 1) {
			isOver = true;
			GameObject.FindGameObjectWithTag("Navigator").GetComponent<GameNavigation>().Finish();
		}
		// Mood is capped at defaultMood, so eating at full mood only refreshes the bar.
		if (mood > defaultMood) {
			mood = defaultMood;
		}
		ResetFaces();
		Transform faces = GameObject.FindGameObjectWithTag("Face").GetComponent<Transform>();
		if (mood <= oneM) {
			podObj.GetComponent<Image>().color = Color.red;
			faces.Find("Face1").gameObject.SetActive(true);
		}
		if (mood > oneM && mood <= oneM * 2) {
			podObj.GetComponent<Image>().color = Color.yellow;
			faces.Find("Face2").gameObject.SetActive(true);
		}
		if (mood > oneM * 2) {
			podObj.GetComponent<Image>().color = Color.green;
			faces.Find("Face3").gameObject.SetActive(true);
		}

		Vector3 scl = podObj.transform.localScale;
		// The pod's x scale is the mood fraction: a mood of 4 gives 0.4.
		float moodFraction = (float)mood / defaultMood;
		print (moodFraction);
		scl.x = moodFraction;
		podObj.transform.localScale = scl;
	}

	public static void ResetFaces() {
		Transform faces = GameObject.FindGameObjectWithTag("Face").GetComponent<Transform>();
		faces.Find("Face1").gameObject.SetActive(false);
		faces.Find("Face2").gameObject.SetActive(false);
		faces.Find("Face3").gameObject.SetActive(false);
	}
}
