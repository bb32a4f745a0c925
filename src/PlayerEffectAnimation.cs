/*
 * Plays a short effect that follows the object tagged "Player Object" on each physics step. It
 * plays its sound once when it starts, and it destroys itself after duration seconds, or sooner
 * when a StopEffect message carries its effectNum.
 */
using UnityEngine;

public class PlayerEffectAnimation : MonoBehaviour
{
	public GameObject objPlayer;
	public int effectNum;
	public string sound;
	
	public float spawnTime;
	public float duration;

	void Awake()
	{
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
	}

	void Start()
	{
		spawnTime = Time.time;
		Destroy (gameObject,duration);

        // Play sound
	    if (sound != string.Empty)
	        AudioController.Play(sound);
	}

    private void OnEnable()
    {
		Messenger.AddListener<int>("StopEffect",OnStopEffect);
    }

	private void OnDisable()
	{
		Messenger.RemoveListener<int>("StopEffect",OnStopEffect);
	}

	void FixedUpdate()
	{
		transform.position = new Vector3(objPlayer.transform.position.x, objPlayer.transform.position.y, objPlayer.transform.position.z);
	}

	private void OnStopEffect(int num)
	{
		// Effects with other numbers ignore the message, so one kind of effect can be stopped
		// alone.
		if(num == effectNum)
		{
			if(Messenger.eventTable.ContainsKey("StopEffect"))
			{
				Messenger.RemoveListener<int>("StopEffect",OnStopEffect);
			}

			Destroy(gameObject);
		}
	}
}
