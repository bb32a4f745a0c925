/// <summary>
/// Cat Melee Trigger class trigger cat melee attack
/// </summary>

using UnityEngine;

/// <summary>
/// Trigger on a child object: an enemy or enemy attack touching it asks the parent cat's CatFire to
/// melee.
/// </summary>
public class CatMeleeTrigger : MonoBehaviour
{

    private CatFire _catFire;
    private Cat _catController;

    private void Start()
    {
        _catFire = GetComponentInParent<CatFire>();
        _catController = GetComponentInParent<Cat>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Enemy Object") || col.CompareTag("Enemy Attack"))
        {
            // Only a joined cat swings; running and disappearing cats ignore enemies.
            if (_catController.CurrentState.StateName == "Cat+JoinPlayer")
            {
                _catFire.OnPerformMelee();
            }
        }
    }

    private void DebugMethod(string value)
    {
        Debug.Log(value);
    }
}
