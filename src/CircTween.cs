/*
 * Starts an endless ping-pong sine tween that scales circ to 0.95 and back, taking one second each
 * way.
 */
using UnityEngine;

public class CircTween : MonoBehaviour {
	float newScale = 0.95f;
	float time = 1f;
	public GameObject circ;

	void Start()
	{
		iTween.ScaleTo(circ, iTween.Hash("scale", new Vector3(newScale, newScale, newScale), "time", time, "easeType", iTween.EaseType.easeInOutSine, "loopType", "pingPong"));
	}
}
