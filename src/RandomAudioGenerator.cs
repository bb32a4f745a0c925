/*
 * Plays one randomly chosen clip from sounds on this object's AudioSource at start. If the chosen
 * slot is empty, it steps down to an earlier clip.
 */
using UnityEngine;

public class RandomAudioGenerator : MonoBehaviour
{
	public AudioClip[] sounds;
	public int count;
	public int soundID;

	// Use this for initialization
	void Start ()
	{
		count = sounds.Length;
		if (count == 0) {
			return;
		}
		
		soundID = Random.Range (0, count);
		
		while (sounds[soundID] == null) {
			soundID--;
			if (soundID < 0) {
				break;
			}
		}
		
		if (soundID < 0) {
			return;
		}
		
		GetComponent<AudioSource> ().clip = sounds [soundID];
		GetComponent<AudioSource> ().Play ();
	}
}
