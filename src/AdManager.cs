/*
 * Starts the rewarded-video agent and initializes it with the device's unique identifier as user
 * id, then exposes checks for ad availability and showing an ad.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
	void Start()
	{
		Supersonic.Agent.start();
		string appKey = "YOUR_SUPERSONIC_APP_KEY";

		string userId = SystemInfo.deviceUniqueIdentifier;
		Supersonic.Agent.initRewardedVideo(appKey, userId);
	}

	public bool CanShow()
	{
		return Supersonic.Agent.isRewardedVideoAvailable();
	}

	public void ShowAd()
	{
		Supersonic.Agent.showRewardedVideo();
	}
}
