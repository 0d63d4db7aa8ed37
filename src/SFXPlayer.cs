/*
 * Plays one-shot clips at this object's position at Vars.soundKoef volume. Button, item and grab
 * clips are chosen by index; step and voice clips are picked at random.
 */
using UnityEngine;

public class SFXPlayer : MonoBehaviour {
	public AudioClip[] but;
	public AudioClip[] item;
	public AudioClip[] grab;
	public AudioClip[] step;
	public AudioClip[] voice;

	public void snd_but(int num)
	{
		AudioSource.PlayClipAtPoint(but[num], transform.position, Vars.soundKoef);
	}

	public void snd_item(int num)
	{
		AudioSource.PlayClipAtPoint(item[num], transform.position, Vars.soundKoef);
	}

	public void snd_grab(int num)
	{
		AudioSource.PlayClipAtPoint(grab[num], transform.position, Vars.soundKoef);
	}

	public void snd_step()
	{
		AudioSource.PlayClipAtPoint(step[randomNum(step.Length)], transform.position, Vars.soundKoef);
	}

	public void snd_voice()
	{
		AudioSource.PlayClipAtPoint(voice[randomNum(voice.Length)], transform.position, Vars.soundKoef);
	}

	int randomNum(int len)
	{
		// The int overload of Random.Range excludes len, so results run from 0 to len - 1.
		return Random.Range(0, len);
	}
}
