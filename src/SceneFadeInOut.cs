using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the image out when the scene starts. After AutoFade, it fades the image in at double speed
/// and then loads the requested scene.
/// </summary>
public class SceneFadeInOut : MonoBehaviour {
	public float fadeSpeed = 1f;
	public Image img;
	bool sceneStarting = true;
	float alphastep = 0.05f;
	bool fadein;
	bool canfade;
	int sceneNum;
	Color col;

	// Use this for initialization
	void Start () {
		fadein = canfade = true;
		col = img.color;
	}

	public void AutoFade(int newScene)
	{
		sceneNum = newScene;
		canfade = true;
		fadein = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (canfade)
		{
			if (fadein)
			{
				// Alpha changes once per frame, so the fade length depends on frame rate: 0.05 per
				// frame from 1 takes about 20 frames, and 0.1 per frame up takes about 10.
				if (col.a > 0) {
					col.a -= alphastep;
				} else {
					canfade = false;
				}
			}
			else
			{
				if (col.a < 1) {
					col.a += alphastep * 2f;
				} else {
					canfade = false;
					Application.LoadLevel(sceneNum);
				}
			}
			img.color = col;
		}
	}
}
