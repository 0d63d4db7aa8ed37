/*
 * Finds the Air and WaterMuz child audio sources and mutes them at start, then on every physics
 * step sets both volumes to Vars.musicKoef.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour {

	AudioSource air;
	AudioSource music;
	Vector3 pos;
	
	void Start () {
		air = transform.Find("Air").GetComponent<AudioSource>();
		music = transform.Find("WaterMuz").GetComponent<AudioSource>();

		air.volume = 0;
		music.volume = 0;
	}

	// Update is called once per frame
	void FixedUpdate () {
		
		SndSetup();
		
	}
	
	void SndSetup()
	{
		air.volume = Vars.musicKoef;
		music.volume = Vars.musicKoef;
	}
}
