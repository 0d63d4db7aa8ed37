/*
 * On scene awake, either fully resets game state or, for a continue, resets everything except the
 * score, then reloads the saved continue flag and score.
 */
using UnityEngine;

public class FirstGameScript : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		if (Vars.needCont == 1)
		{
			Vars.ResetContinue();
		}
		else
		{
			Vars.ResetVars();
		}

		Vars.needCont = PlayerPrefs.GetInt("needCont", 0);
		if (Vars.needCont == 1)
		{
			Vars.score = PlayerPrefs.GetInt("contScore", Vars.defaultScore);
		}
	}
}
