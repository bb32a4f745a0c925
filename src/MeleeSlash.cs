/// <summary>
/// Melee slash class trigger melee slash energy
/// </summary>

using UnityEngine;

/// <summary>
/// Melee effect that plays its sound, destroys itself after duration seconds and tracks the
/// player's x.
/// </summary>
public class MeleeSlash : MonoBehaviour
{
    public GameObject objPlayer;
    public float duration;
    public string soundEffect;

    private void Awake()
    {
        objPlayer = GameObject.FindGameObjectWithTag("Player Object");
    }

    private void Start()
    {
        // An empty soundEffect plays nothing.
        if (soundEffect != string.Empty)
        {
            AudioController.Play(soundEffect);
        }

        Destroy(gameObject, duration);
    }

    private void FixedUpdate()
    {
        // Only x follows the player; y and z keep the spawn values.
        transform.position = new Vector3(objPlayer.transform.position.x, transform.position.y, transform.position.z);
    }
}
