/*
 * Passes on15Frame, with the monster's name, to KillApple on the owning FullApple.
 */
using UnityEngine;

public class MonsterFrame : MonoBehaviour {
	public FullApple backScript;

	public void on15Frame(string monster)
	{
		backScript.KillApple (monster);
	}
}
