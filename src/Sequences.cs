/*
 * Builds a DOTween sequence that moves the target up while rotating it, then squashes its y scale,
 * with a relative x move that spans the whole duration. The sequence plays four times, yoyo.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using DG.Tweening;

public class Sequences : MonoBehaviour {
	public Transform target;

	// Use this for initialization
	void Start () {
		Sequence mySequence = DOTween.Sequence();
		mySequence.Append(target.DOMoveY(2, 1, false));
		mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
		mySequence.Append(target.DOScaleY(0.2f, 1));
		mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration(true), false).SetRelative());
		mySequence.SetLoops(4, LoopType.Yoyo);

	}
}
