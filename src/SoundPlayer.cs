/*
 * Finds clips by name and plays them on its object's AudioSource unless the sound setting is off;
 * an unknown name plays nothing.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
	public static SoundPlayer Instance;

	public AudioClip[] clips;

	private void Awake()
	{
		SoundPlayer.Instance = this;
	}

	public void Play(string clipName)
	{
		if (!UserSettings.SoundEnabled)
		{
			return;
		}
		foreach (AudioClip clip in this.clips)
		{
			if (clip.name == clipName)
			{
				base.audio.clip = clip;
				base.audio.Play();
			}
		}
	}
}
