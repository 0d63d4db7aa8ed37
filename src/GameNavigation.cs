/*
 * UI handlers that send scene changes through the tagged fader and toggle the sound flag. On game
 * over they pause time, show the end panel, and update and save the high score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameNavigation : MonoBehaviour {
	public Text sndTxt;
	public GameObject cont, play, over;

	public void GotoScene(int sceneNum)
	{
		GameObject.FindGameObjectWithTag ("Fader").GetComponent<SceneFadeInOut>().AutoFade(sceneNum);
	}
	
	public void ChangeSound()
	{
		Vars.isSound = !Vars.isSound;
		sndTxt.text = "SOUND IS " + (Vars.isSound ? "ON" : "OFF");
	}

	public void ClickPlayAgain()
	{
		GotoScene(1);
	}

	public void ClickContinue()
	{
		// needCont = 1 makes scene 0 show an ad and makes the game scene keep the saved score.
		Vars.needCont = 1;
		GotoScene(0);
	}

	public void Finish()
	{
		Time.timeScale = 0;
		Debug.Log("GAME OVER");
		AdManager ads = GameObject.FindGameObjectWithTag("ADS").GetComponent<AdManager>();
		// When no ad is available, the continue button is hidden and the play button is moved to
		// its parent's origin.
		if (ads.CanShow())
		{
			over.SetActive(true);
		}
		else
		{
			over.SetActive(true);
			cont.SetActive(false);
			play.transform.localPosition = new Vector3(0, 0, 0);
		}

		Text hsTxt = GameObject.FindGameObjectWithTag ("HSText").GetComponent<Text> ();
		hsTxt.text = "Your Score: " + Vars.score + "\n";
		if (Vars.score > Vars.highScore)
		{
			Vars.highScore = Vars.score;
			PlayerPrefs.SetInt("highScore", Vars.highScore);
			hsTxt.text += "New ";
		}
		
		hsTxt.text += "Highscore: " + Vars.highScore;
	}
}
