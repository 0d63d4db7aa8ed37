using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Once StartText sets per to 100, Update lowers it by one each frame, shrinking the text's scale
/// from 2 downward and fading it near the end.
/// </summary>
public class ScoreTextMover : MonoBehaviour {
	Text txt;
	Color alpha;
	Vector3 pos;
	Vector3 scl;
	float num;
	float per;
	float perByPix = Screen.height / 1000f;

	void Start () {
		txt = GetComponent<Text>();
		alpha = txt.color;
		txt.text = string.Empty;
	}

	void SetPos () {
		if (per <= 75) {
			// Alpha is per / 25, so the text turns translucent only when per falls below 25: a per
			// of 10 gives an alpha of 0.4.
			alpha.a = per / 25f;
			GetComponent<Text>().color = alpha;
		}
		
		scl = transform.localScale;
		scl.x = scl.y = scl.z = per / 50;
		transform.localScale = scl;
	}

	public void StartText(string str) {
		txt.text = str;
		alpha.a = 1f;
		txt.color = alpha;
		per = 100f;
	}

	void Update () {
		if (per >= num) {
			per--;
			SetPos();
		}
	}

	void FixedUpdate() {
	}
}
