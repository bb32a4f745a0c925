/*
 * Runs a bag-carrying enemy that advances toward the player on every update and, when killed,
 * drops a bag prefab and adds to the stage's collectible count. Contact with the player or another
 * enemy pushes it one unit sideways, and a distraction pulls it in. A melee trigger or health
 * reaching 0 enters Die, which scores the kill and starts EnemyDead. The isDead guard in EnemyDead
 * lets its drop and destroy run once. LateUpdate destroys the carrier once it passes z 120.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class EnemyCollectibles : Enemy, ITFSMClient
{
    TFSMState currentState = null;
    TFSMState previousState = null;
    public GameObject Enemy_Bag;

    private Camera _menuCam;
    private GameObject enemy_bag_object;
    private bool isBagRemoved = false;

    // default FSM handlers
    public TFSMState CurrentState
    {
        get { return currentState; }
        set { currentState = value; }
    }

    public TFSMState PreviousState
    {
        get { return previousState; }
        set { previousState = value; }
    }

    public void OnStateTransition(Type oldStateType, Type newStateType)
    {
        Debug.Log("Changing from " + oldStateType.Name + " to " + newStateType.Name);
    }

    public void OnReenterState(Type stateType)
    {
        
    }
    // end FSM handlers
  
    public override void Start()
    {
        // Needs an object named gameplayUI with a child camera when Start runs.
        _menuCam = GameObject.Find("gameplayUI").GetComponentInChildren<Camera>();
        playerPosition = objPlayer.transform.position.z;
        health = maxHealth;
        rangeFar = transform.position.z;
        distracted = false;
        stopSpeed = 1f;
        closeEnoughRange = 0.0f;
        rangeFar = transform.position.z;
        // Unlike the charger and the boss, rangeMiddle here sits 50 units short of the player.
        rangeMiddle = playerPosition - 50;
        rangeClose = playerPosition - 5;
        deathTime = 0.1f;
        // register states
        TFSM.Instance.RegisterState<RunNormal>(typeof(EnemyCollectibles));
        TFSM.Instance.RegisterState<Die>(typeof(EnemyCollectibles));

        // start machine
        TFSM.Instance.SetState(this, typeof(RunNormal));
    }

    protected override void OnTriggerEnter(Collider col)
    {
        // A melee hit kills outright, whatever health remains.
        if (col.CompareTag("Melee"))
        {
            TFSM.Instance.SetState(this, typeof(Die));
        }
    }

    public override void OnTriggerStay(Collider col)
    {
        // Runs on every physics step the overlap lasts, so a touching body keeps being pushed one
        // unit per step.
        if (col.CompareTag("Player Object"))
        {
            PlayerCollision(col);
        }
        if (col.CompareTag("Enemy Object"))
        {
            EnemyCollision(col);
        }
        if (col.CompareTag("Distraction"))
        {
            EnemyDistracted(col);
        }
    }

    public override void UpdateHealth(float change)
    {
        health = health + change;
        // EnemyDead marks it dead at once, so a hit on a dying carrier pays nothing more.
        if (health <= 0 && !isDead)
        {
            health = 0;
            TFSM.Instance.SetState(this, typeof(Die));
        }
    }

    public override void EnemyCollision(Collider col)
    {
        if (col.transform.position.x < this.transform.position.x)
        {
            this.transform.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            this.transform.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, this.transform.position.z);
        }
    }

	/// <summary>
	/// Same sideways push as EnemyCollision, used for the player: one unit along x away from it, or
	/// left on equal x.
	/// </summary>
	public void PlayerCollision(Collider col)
	{
		if (col.transform.position.x < this.transform.position.x)
		{
			this.transform.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, this.transform.position.z);
		}
		else
		{
			this.transform.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, this.transform.position.z);
		}
	}

    public override void EnemyDistracted(Collider col)
    {
        transform.position = Vector3.MoveTowards(transform.position, col.transform.position, Time.deltaTime * 50);
        distracted = true;
    }

    void LateUpdate()
    {
        // Carriers that get past z 120 are removed with Destroy, not returned to a pool.
        if (this.transform.position.z >= 120)
        {
            Destroy(this.gameObject);
        }
    }

    // Called when the ennemy has to go to his death
    public override IEnumerator EnemyDead(float after)
    {
        // StartCoroutine runs this body up to its first yield at once, so isDead is set before the
        // call that started it returns.
        if (!isDead)
        {
            isDead = true;
            // The bag appears at the carrier's position, turned 90 degrees about x.
            enemy_bag_object = Instantiate(Enemy_Bag, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
            // The bag is one of the stage's collectibles that the HUD counts.
            gameData.GetComponent<GameData>().collectiblesGained++;
            Messenger.Broadcast("CollectiblesUpdate");

            if (objDeath != null)
            {
                Instantiate(
                    objDeath,
                    new Vector3(transform.position.x, transform.position.y, transform.position.z),
                    transform.rotation
                    );
            }

            // The death effect shows at once; the corpse and the removal wait after seconds, which
            // is 0.1 with deathTime from Start.
            yield return new WaitForSeconds(after);
            if (objCorpse != null)
            {
                Instantiate(
                    objCorpse,
                    new Vector3(transform.position.x, transform.position.y, transform.position.z),
                    transform.rotation
                    );
            }
            Destroy(gameObject);
        }
    }

    public class RunNormal : TFSMState
    {
        
        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            EnemyCollectibles self = (obj as EnemyCollectibles);
            self.playerPosition = self.objPlayer.transform.position.z;

                // Same movement order as the charger's approach: translation, optional slow,
                // clamps, then the move. There is no range check, so it keeps coming and never
                // leaves RunNormal by itself.
                self.CalcTranslation();
                if (self.slowed)
                {
                    self.SlowedSpeed();
                }
                self.ClampTranslation();
                self.ClampPosition();
                self.MoveVertical(self.translation);
                return null;
            
        }
    }


    public class Die : TFSMState
    {
        public override void PrepareToExecute(ITFSMClient obj)
        {
            // Scores the kill and pays currency at the carrier's x and z before EnemyDead drops
            // the bag.
            EnemyCollectibles self = (obj as EnemyCollectibles);
            Messenger.Broadcast("EnemyKilled");
            self.levelController.GetComponent<ScoreCalculator>().killAmt++;
            self.levelController.GetComponent<ScoreCalculator>().totalKillAmt++;

            Messenger.Broadcast("GainCurrency", self.currency, self.transform.position.x, self.transform.position.z);
            self.StartCoroutine(self.EnemyDead(self.deathTime));


        }
        
        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            return null;
        }
    }
}
