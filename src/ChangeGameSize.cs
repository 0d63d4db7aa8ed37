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

	/// <summary>
	/// Runs once on start and again on every frame.
	/// </summary>
	void CalculateSize()
	{
	}
}
