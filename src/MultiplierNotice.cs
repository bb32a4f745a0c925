/*
 * Plays a scale pulse each time an "AnimateMultiplierNotice" message arrives. State 1 grows the
 * object toward 240, state 2 shrinks it back to 160 and snaps it there, and state 0 idles. A new
 * message restarts the grow phase from whatever scale the object has at that moment.
 */
using UnityEngine;

public class MultiplierNotice : MonoBehaviour {
    public int animationState;

    void Start () {
    
    }

    void OnEnable() {
        Messenger.AddListener("AnimateMultiplierNotice", OnAnimateMultiplierNotice);
    }

    void OnDisable() {
        Messenger.RemoveListener("AnimateMultiplierNotice", OnAnimateMultiplierNotice);
    }

    void FixedUpdate(){
        if(animationState == 1){
            // The rate is in units per second, so growing from 160 to 240 at 780 takes about 0.1
            // s.
            transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(240f, 240f, 240f), Time.deltaTime*780f);
            // Only x is tested. MoveTowards lands exactly on its target, so the comparison is met
            // once the target is reached.
            if(transform.localScale.x >= 240f){
                animationState = 2;
            }
        }
        else if(animationState == 2){
            transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(160f, 160f, 160f), Time.deltaTime*750f);
            if(transform.localScale.x <= 160f){
                // Setting the scale exactly leaves it at 160 for the next pulse.
                transform.localScale = new Vector3(160f, 160f, 160f);
                animationState = 0;
            }
        }
    }

    void OnAnimateMultiplierNotice(){
        animationState = 1;
    }
}
