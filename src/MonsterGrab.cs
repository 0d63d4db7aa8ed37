/*
 * Start and Update are both empty, so this component adds no behavior.
 */
using UnityEngine;

public class MonsterGrab : MonoBehaviour {
	void Start () {
	
	}
	void Update () {
	
	}
}
