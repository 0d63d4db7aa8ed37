/*
 * Periodically reads the Player's z rotation and, when it has changed enough since the last
 * reading, drops a footprint at that angle, alternating which foot is hidden.
 */
using UnityEngine;

public class AddSteps : MonoBehaviour {
	public GameObject step;
	public Transform parentObject;
	int tick;
	int id;
	int hz = 15;

	// Update is called once per frame
	void Update () {
		// After the first pass, tick runs from 1 to 16 before it is reset, so a step is checked
		// about every 16 frames.
		if (tick > hz)
		{
			tick = 0;
			NewStep();
		}
		tick++;
	}

	void NewStep()
	{
		float curRot = GameObject.FindGameObjectWithTag ("Player").transform.rotation.eulerAngles.z;
		// The test compares squared angles, not the angles themselves: turning from 10 to 20
		// degrees gives (400 - 100)^2 = 90000, which is below 100000, so no step is dropped.
		float dif = Mathf.Pow(Mathf.Pow(curRot, 2) - Mathf.Pow(Vars.lastRot, 2), 2);

		if (dif > 100000)
		{
			GameObject obj = Instantiate(step) as GameObject;
			id = (id == 0) ? 1 : 0;
			obj.transform.Find("StepImage").GetComponent<StepMC>().id = id;
			
			Vector3 pos = obj.transform.position;
			pos.x = 0;
			pos.y = 0;
			pos.z = GetComponentInParent<Transform>().position.z;
			obj.transform.position = pos;
			obj.transform.parent = parentObject;
			obj.transform.localRotation = Quaternion.Euler(0, 0, curRot);
		}
		Vars.lastRot = curRot;
	}
}
