/*
 * Shows one icon of a health row. Each instance has its own healthNum and compares the player's
 * health, counted in units of 20, against that number to show a full icon, a broken icon, or
 * nothing. The check runs once at Start and again on every "PlayerGainHealth" or
 * "PlayerLoseHealth" message.
 */
using UnityEngine;

public class HealthUI : MonoBehaviour {
    public GameObject objPlayer;
    public float health;
    public int healthNum;
    public int fullSprite;
    public int halfSprite;

    void Awake(){
        objPlayer = GameObject.FindGameObjectWithTag("Player Object");
    }

    void Start () {
        // Both sprite ids are resolved by name once, so ShowFull and ShowHalf only swap numbers.
        fullSprite = GetComponent<tk2dSprite>().GetSpriteIdByName("icon_pacifier");
        halfSprite = GetComponent<tk2dSprite>().GetSpriteIdByName("icon_pacifier_broken");
        CheckHealth();
    }

    void OnEnable() {
        Messenger.AddListener("PlayerGainHealth", CheckHealth);
        Messenger.AddListener("PlayerLoseHealth", CheckHealth);
    }

    void OnDisable() {
        Messenger.RemoveListener("PlayerGainHealth", CheckHealth);
        Messenger.RemoveListener("PlayerLoseHealth", CheckHealth);
    }
    
    void CheckHealth () {
        health = objPlayer.GetComponent<PlayerController>().playerHealth;

        // Worked example with 50 health (2.5 units): healthNum 2 shows full, healthNum 3 shows
        // broken because 2.5 > 2, and healthNum 4 hides its renderer.
        if((health/20f) >= healthNum){
            GetComponent<Renderer>().enabled = true;
            ShowFull();
        }
        else if((health/20f) > healthNum-1){
            GetComponent<Renderer>().enabled = true;
            ShowHalf();
        }
        else{
            GetComponent<Renderer>().enabled = false;
        }
    }

    void ShowFull (){
        this.GetComponent<tk2dSprite>().spriteId = fullSprite ;
    }

    void ShowHalf (){
        this.GetComponent<tk2dSprite>().spriteId = halfSprite ;
    }
}
