using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays each SOUND_CLIP on an AudioSource of the transform it is played at, so StopSound must
/// name the same transform. The sound mode is kept in PlayerPrefs ("SoundOff").
/// </summary>
public class MySound : MonoBehaviour
{
	public static MySound SharedInstance;
	public bool soundON = true;

	static List<AudioSource> sources = new List<AudioSource>();

	void Awake()
	{
		if (SharedInstance == null)
			SharedInstance = this;
		soundON = PlayerPrefs.GetInt("SoundOff") == 0;
	}

	public void setSoundMode(bool on)
	{
		if (on == soundON)
			return;
		soundON = on;
		PlayerPrefs.SetInt("SoundOff", on ? 0 : 1);
		if (!on)
		{
			foreach (AudioSource source in sources)
			{
				if (source != null)
					source.Stop();
			}
		}
	}

	public static void playSound(SOUND_CLIP clip, Transform at)
	{
		playSound(clip, at, false);
	}

	/// <summary>
	/// A looping clip that is already playing there is left alone, so callers may ask every frame.
	/// </summary>
	public static void playSound(SOUND_CLIP clip, Transform at, bool loop)
	{
		if (at == null || (SharedInstance != null && !SharedInstance.soundON))
			return;
		AudioSource source = getSource(clip, at, true);
		if (loop && source.isPlaying)
			return;
		source.loop = loop;
		source.Play();
	}

	public static void playCommentary(SOUND_CLIP clip, Transform at, bool loop)
	{
		playSound(clip, at, loop);
	}

	public static void StopSound(SOUND_CLIP clip, Transform at)
	{
		AudioSource source = at != null ? getSource(clip, at, false) : null;
		if (source != null)
			source.Stop();
	}

	public static void StopSoundAfter(SOUND_CLIP clip, Transform at, float seconds)
	{
		if (SharedInstance != null)
			SharedInstance.StartCoroutine(stopAfter(clip, at, seconds));
	}

	static IEnumerator stopAfter(SOUND_CLIP clip, Transform at, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		StopSound(clip, at);
	}

	static AudioSource getSource(SOUND_CLIP clip, Transform at, bool create)
	{
		string name = clip.ToString();
		foreach (AudioSource source in sources)
		{
			if (source != null && source.transform == at && source.clip.name == name)
				return source;
		}
		if (!create)
			return null;
		AudioSource added = at.gameObject.AddComponent<AudioSource>();
		added.clip = Resources.Load<AudioClip>("Sounds/" + name);
		sources.RemoveAll(s => s == null);
		sources.Add(added);
		return added;
	}
}
