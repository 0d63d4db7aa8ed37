/*
 * Every frame, uniformly scales this object so it fits the smaller side of the main orthographic
 * camera's view.
 */
using UnityEngine;

public class ChangeGameSize : MonoBehaviour {

	float camW;
	float camH;
	float minimal;
	float percent;
	GameObject sceneCamObj;
	
	// Use this for initialization
	void Start () 
	{
		CalculateSize();
	}
	
	// Update is called once per frame
	void Update () 
	{
		CalculateSize();
	}

	void CalculateSize()
	{
		sceneCamObj = GameObject.FindGameObjectWithTag("MainCamera");
		Camera cam = sceneCamObj.GetComponent<Camera>();
		camH = 2f * cam.orthographicSize;
		camW = camH * cam.aspect;
		minimal = Mathf.Min(camW, camH);
		// In landscape percent is 1. In portrait it equals the aspect: a size of 5 and an aspect
		// of 0.5 give a height of 10, a width of 5 and a scale of 0.5.
		percent = minimal / camH;
		transform.localScale = new Vector3(percent, percent, percent);
	}
}
