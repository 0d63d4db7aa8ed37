/*
 * When a continue was requested, shows a rewarded ad as the menu starts.
 */
using UnityEngine;

public class FirstMenuScript : MonoBehaviour {
	
	void Start () {
	
		if (Vars.needCont == 1)
		{
			AdManager ads = GameObject.FindGameObjectWithTag("ADS").GetComponent<AdManager>();
			ads.ShowAd();
		}
	}
}
