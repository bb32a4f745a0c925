/// <summary>
/// FreezeWave Class is to trigger freezewave effect
/// </summary>

using UnityEngine;

public class FreezeWave : MonoBehaviour
{

    public GameObject freezeWave;
    public GameObject objPlayer;

    private void Awake()
    {
        objPlayer = GameObject.FindGameObjectWithTag("Player Object");
    }

    /// <summary>
    /// Each OnClick spawns a wave at the player's position. Nothing limits how often.
    /// </summary>
    private void OnClick()
    {
        Instantiate(freezeWave, objPlayer.transform.position, Quaternion.Euler(0, 0, 0));
    }
}
