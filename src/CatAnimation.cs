/// <summary>
/// CatAnimation class is to play cat animation
/// </summary>

using UnityEngine;

/// <summary>
/// Plays the cat's sprite clips and listens for the melee broadcast only while enabled.
/// </summary>
public class CatAnimation : MonoBehaviour
{

    public tk2dSpriteAnimator CatAnimSprite;

    private void OnEnable()
    {
        Messenger.AddListener("PerformCatMeleeAnimation", PerformMelee);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("PerformCatMeleeAnimation", PerformMelee);
    }

    /// <summary>
    /// Set cat gun from cat weapon ID
    /// </summary>
    /// <param name="weaponID">Weapon ID from CatFire</param>
    public void SetWeapon(int weaponID)
    {
        // Weapon ID 2 plays "Cat_Weapon2". A clip with that name has to exist in the animator's
        // library.
        CatAnimSprite.Play("Cat_Weapon" + weaponID);
    }

    public void PerformMelee()
    {
    }
}
