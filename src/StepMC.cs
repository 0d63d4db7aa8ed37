/*
 * Rotates the two foot sprites 20 to 40 degrees in opposite directions and hides the one chosen by
 * id. It then fades everything out over 2 s and destroys the parent object.
 */
using UnityEngine;

public class StepMC : MonoBehaviour {
	Color color;
	iTween tw;
	float num;
	float randRot = 20f;
	public GameObject[] steps;
	public Transform parentObject;
	public int id;

	// Use this for initialization
	void Start () {
		steps[1].transform.localRotation = Quaternion.Euler(0,0,Random.Range(randRot, randRot*2));
		steps[0].transform.localRotation = Quaternion.Euler(0,0,Random.Range(-randRot, -randRot*2));
		steps[id].SetActive(false);

		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "includechildren", true, "time", 2f, "oncomplete", "KillAll"));
		
	}

	public void KillAll()
	{
		Destroy(parentObject.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
