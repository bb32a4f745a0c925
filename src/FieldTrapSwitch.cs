/*
 * Turns the player's first contact with a switch into a trap. The chapter picks a trap number, the
 * switch sprite changes to its sprung frame, and SpringTrap loads the matching prefabs from
 * Resources at fixed positions. The obstacle's trigger handling is replaced entirely, so no damage
 * or removal from the base class applies.
 */
using UnityEngine;

public class FieldTrapSwitch : FieldObstacle {
	public int triggerNum;
	public GameObject sprite;
	public tk2dSpriteCollectionData spriteCollection;
	public bool isTriggered;
	public int trapNum;
	
	protected override void Start () {
		base.Start();	
	}
	
	protected override void OnTriggerEnter (Collider col) {
		
		// isTriggered makes the switch fire only once, and later contacts are ignored.
		if(col.CompareTag("Player Object") && !isTriggered) {
			isTriggered = true;
			if(col.gameObject.GetComponent<PlayerController>().chapter == 1) {
				trapNum = 1;
			} else if (col.gameObject.GetComponent<PlayerController>().chapter == 2) {
				// Random.Range with ints excludes the upper bound, so chapter 2 gives trap 2 or 3,
				// and any chapter other than 1 or 2 gives 4 or 5.
				trapNum = Random.Range(2,4);
			} else {
				trapNum = Random.Range(4,6);
			}
				
			// The sprite name is built from triggerNum, so triggerNum 2 looks up
			// trap_trigger_2_sprung.
			sprite.GetComponent<tk2dSprite>().spriteId = sprite.GetComponent<tk2dSprite>().GetSpriteIdByName("trap_trigger_"+triggerNum+"_sprung");	
			
			SpringTrap(trapNum);
		}
	}
	
	void SpringTrap(int num) {
		Debug.Log("Trap number "+num+" is sprung!");
		switch(num) {
			case 1: //flamethrower
			if(Random.value < 0.5) {
				Instantiate(Resources.Load("traps/trap_flamethrower_left"), new Vector3(-75,0,0), Quaternion.Euler(0,0,0));	
			} else {
				Instantiate(Resources.Load("traps/trap_flamethrower_right"), new Vector3(75,0,0), Quaternion.Euler(0,0,0));		
			}
				
			break;
			case 2: //log
			Instantiate(Resources.Load("traps/trap_log"), new Vector3(-150,50,-50), Quaternion.Euler(0,0,0));	
			Instantiate(Resources.Load("traps/trap_log"), new Vector3(150,50,-50), Quaternion.Euler(0,0,0));	
			break;
			case 3:
			// Covers five columns at x = i*25-50, from -50 to 50. Each column gets a spawner with
			// even odds, placed at y = -d and z = d for a d between 150 and 200.
			for(int i = 0; i < 5; i++) {
				float randDelay = Random.Range(150f,200f);
				if(Random.value > 0.5) {
					Instantiate(Resources.Load("traps/trap_rockslide_spawner"), new Vector3((i*25)-50,-randDelay,randDelay), Quaternion.Euler(0,0,0));						
				}
			}
			break;
			case 4:
			float rand = Random.value;
			// Splits into roughly equal thirds: both short flamethrowers, the long left one, or
			// the long right one.
			if(rand < 0.33) {
				Instantiate(Resources.Load("traps/trap_flamethrower_left"), new Vector3(-75,0,0), Quaternion.Euler(0,0,0));	
				Instantiate(Resources.Load("traps/trap_flamethrower_right"), new Vector3(75,0,0), Quaternion.Euler(0,0,0));		
			} else if (rand < 0.67) {
				Instantiate(Resources.Load("traps/trap_flamethrower_left_long"), new Vector3(-75,0,0), Quaternion.Euler(0,0,0));								
			} else {
				Instantiate(Resources.Load("traps/trap_flamethrower_right_long"), new Vector3(75,0,0), Quaternion.Euler(0,0,0));								
			}
			break;
			case 5:
			for(int i = 0; i < 5; i++) {
				float randDelay = Random.Range(150f,200f);
				if(Random.value > 0.5) {
					Instantiate(Resources.Load("traps/trap_missile_spawner"), new Vector3((i*25)-50,-randDelay,randDelay), Quaternion.Euler(0,0,0));						
				}
			}
			break;
		}
	}
}
