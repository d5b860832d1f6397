using UnityEngine;

/// <summary>
/// One sound effect; volume is shared by every effect.
/// </summary>
public class MSound : MonoBehaviour {

	public static float volume;

	public void play()
	{
		audio.volume=volume;
		audio.Play();
	}
}
