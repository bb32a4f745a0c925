// Stand-in for the audio toolkit's AudioController: keeps what plays and each category's volume,
// and reports each play and stop on the console. No sound.
using System.Collections.Generic;
using UnityEngine;

public class AudioObject { public string audioID; }

public static class AudioController
{
	static readonly List<string> playing = new List<string>();
	static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
	static string music;

	public static AudioObject Play(string audioID)
	{
		playing.Add(audioID);
		Debug.Log("Audio: play " + audioID);
		return new AudioObject { audioID = audioID };
	}

	public static AudioObject PlayMusic(string audioID)
	{
		StopMusic();
		music = audioID;
		return Play(audioID);
	}

	public static void Stop(string audioID)
	{
		if (playing.RemoveAll(id => id == audioID) > 0) Debug.Log("Audio: stop " + audioID);
	}

	public static void StopMusic()
	{
		if (music != null) Stop(music);
		music = null;
	}

	public static bool IsPlaying(string audioID) { return playing.Contains(audioID); }

	public static void SetCategoryVolume(string name, float volume)
	{
		categoryVolumes[name] = volume;
		Debug.Log("Audio: " + name + " volume " + volume);
	}
}
