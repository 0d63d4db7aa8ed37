/*
 * Initializes DOTween, then starts two endless yoyo tweens, one through the shortcut and one
 * through the generic getter/setter form, that each move a cube by (-2, 2, 0) relative to its
 * start over one second.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour {

	public Transform cubeA, cubeB;

	// Use this for initialization
	void Start () {
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
		cubeA.DOMove(new Vector3(-2, 2, 0), 1, false)
			.SetRelative()
			.SetLoops(-1, LoopType.Yoyo);


		DOTween.To(
			()=> cubeB.position,
			x => cubeB.position = x,
			new Vector3(-2, 2, 0),
			1
			).SetRelative().SetLoops(-1, LoopType.Yoyo);
	}
	
}
