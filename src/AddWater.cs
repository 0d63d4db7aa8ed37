/*
 * Lays out a 10 by 10 grid of translucent water tiles, each scaled to 4 and centred near the
 * origin, and sets this object rotating in a slow ping-pong loop.
 */
using UnityEngine;

public class AddWater : MonoBehaviour {
	public GameObject water;
	public Transform parentObject;
	Vector3 startScaleVector;
	float wd;
	float startScale = 4f;
	int count = 10;

	// Use this for initialization
	void Start () {
		wd = 1f * startScale;

		iTween.RotateTo(gameObject, iTween.Hash("z", 572.9578f, "looptype", iTween.LoopType.pingPong, "time", 100f));

		for(var i = 0; i < count; i++)
		{
			for(var j = 0; j < count; j++)
			{
				GameObject obj = Instantiate(water) as GameObject;
				Vector3 pos = obj.transform.position;
				// Tiles are wd = 4 apart, and count / 2 is integer 5, so for i = 0..9 the x
				// position runs from -20 to 16; y is computed the same way.
				pos.x = (wd * i) - (count / 2 * wd);
				pos.y = (wd * j) - (count / 2 * wd);
				pos.z = GetComponentInParent<Transform>().position.z;
				obj.transform.position = pos;
				startScaleVector = new Vector3(startScale, startScale, startScale);
				obj.transform.localScale = startScaleVector;
				obj.transform.parent = parentObject;

				Color col = obj.transform.GetComponent<Renderer>().material.color;
				col.a = 0.25f;
				obj.transform.GetComponent<Renderer>().material.color = col;
			}
		}
	}
}
