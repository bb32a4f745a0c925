/*
 * Runs a pooled charging enemy. RunNormal advances it toward the player until it reaches
 * rangeMiddle. Blinking spawns one warning sprite and waits chargeTime calls, and Charge then
 * rushes forward at a fixed rate until the charger passes z 120 and is removed. chargeCounter and
 * exclamation carry state across these states; OnDespawned resets them and puts the machine back
 * in RunNormal, so a reused instance starts over. Losing all health ends in Die, which scores the
 * kill and starts the death coroutine.
 */
using System;
using UnityEngine;
using AssemblyCSharp;


public class EnemyCharger : Enemy, ITFSMClient
{
    public tk2dSprite spriteEnemy;
    /// <summary>
    /// Counts Blinking updates. With the default chargeTime of 90, calls 1 to 90 raise it to 90 and
    /// the 91st switches to Charge.
    /// </summary>
    public int chargeCounter = 0;
    public GameObject spriteExclamation;
    /// <summary>
    /// Set once the warning sprite is spawned, so re-entering Blinking spawns no second one.
    /// </summary>
    public bool exclamation = false;

    public int chargeTime = 90;
    

    TFSMState currentState = null;
    TFSMState previousState = null;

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

    protected override void OnDespawned()
    {
        // Reset after the base handling, so the next spawn begins a fresh approach.
        base.OnDespawned();
        chargeTime = 90;
        chargeCounter = 0;
        exclamation = false;
        TFSM.Instance.SetState(this, typeof(RunNormal));
        
    }
  
    public override void Start()
    {
        playerPosition = objPlayer.transform.position.z;
        health = maxHealth;
        rangeFar = transform.position.z;
        distracted = false;
        stopSpeed = 1f;
        closeEnoughRange = 0.0f;
        rangeFar = transform.position.z;
        // Blinking starts 100 units short of the player's depth at start; player z 0 gives -100.
        rangeMiddle = playerPosition - 100;
        rangeClose = playerPosition - 5;
        deathTime = 0.1f;
        // register states
        TFSM.Instance.RegisterState<RunNormal>(typeof(EnemyCharger));
        TFSM.Instance.RegisterState<Blinking>(typeof(EnemyCharger));
        TFSM.Instance.RegisterState<Charge>(typeof(EnemyCharger));
        TFSM.Instance.RegisterState<Die>(typeof(EnemyCharger));

        // start machine
        TFSM.Instance.SetState(this, typeof(RunNormal));
    }

    protected override void OnTriggerEnter(Collider col)
    {
        // Every entry of the player's collider breaks the combo and deals power damage, whatever
        // the current state.
        if (col.CompareTag("Player Object"))
        {
            Messenger.Broadcast("ComboBreak");
            if (col.gameObject.GetComponent<PlayerController>() != null)
            {
                col.GetComponent<PlayerController>().UpdateHealth(-power);
            }
        }
    }

    public override void OnTriggerStay(Collider col)
    {
        if (col.CompareTag("Enemy Object"))
        {
        }
        if (col.CompareTag("Distraction"))
        {
        }
    }
    public override void OnBulletHit(float change)
    {
        // UpdateHealth adds the change, so bullet damage arrives as a negative value. The hit
        // sound plays even on a charger that is already dead.
        Debug.Log("OnBulletHit - EnemyCollectibles");
        AudioController.Play("Sound_Effect_Hit");
        UpdateHealth(change);
    }

    public override void UpdateHealth(float change)
    {
        // Example: health 3 and a change of -5 give -2, which then becomes 0 and starts Die.
        health = health + change;
        if (health <= 0 && !isDead)
        {
            // Health is clamped at 0 before switching to Die, once: a hit on a dying charger pays
            // nothing more.
            health = 0;
            isDead = true;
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

    public override void EnemyDistracted(Collider col)
    {
        transform.position = Vector3.MoveTowards(transform.position, col.transform.position, Time.deltaTime * 50);
        distracted = true;
    }


    public class RunNormal : TFSMState
    {
        public override void PrepareToExecute(ITFSMClient obj)
        {

        }
        
        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            EnemyCharger self = (obj as EnemyCharger);
            self.playerPosition = self.objPlayer.transform.position.z;
            // The range check runs before moving, so the step that reaches rangeMiddle is the last
            // movement in this state.
            if (self.transform.localPosition.z >= self.rangeMiddle)
            {
                return typeof(Blinking);
            }
            else
            {
                self.CalcTranslation();
                // Slowing is applied before ClampTranslation, so the clamp has the final say on
                // the step.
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
        
        public override void ExecutionDone(ITFSMClient obj)
        {
            
        }
    }

    public class Blinking : TFSMState
    {
        public override void PrepareToExecute(ITFSMClient obj)
        {
            EnemyCharger self = (obj as EnemyCharger);
            if (self.exclamation == false)
            {
                // The warning is a separate, unparented instance at the charger's position, so it
                // does not follow the charger.
                Instantiate(self.spriteExclamation,
                        new Vector3(self.transform.position.x,
                            self.transform.position.y,
                            self.transform.position.z),
                        Quaternion.Euler(0, 0, 0)
                        );
                self.exclamation = true;
            }
        }

        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            // Blinking issues no movement, so the charger holds still while the counter runs.
            EnemyCharger self = (obj as EnemyCharger);
            self.playerPosition = self.objPlayer.transform.position.z;
            if (self.chargeCounter >= self.chargeTime)
            {
                return typeof(Charge);
            }
            else
            {
                self.chargeCounter++;
                return null;
            }
        }
        
        public override void ExecutionDone(ITFSMClient obj)
        {
            
        }
    }

    public class Charge : TFSMState
    {
        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            EnemyCharger self = (obj as EnemyCharger);
            self.ClampPosition();
            // A fixed 500 replaces translation, so slowing has no effect during the charge.
            self.MoveVertical(500);
			
            // Past z 120 the body is removed; the state itself never changes.
            if (self.transform.localPosition.z > 120)
            {
                self.DestroyBody();
            }
            return null;
        }
    }

    public class Die : TFSMState
    {
        public override void PrepareToExecute(ITFSMClient obj)
        {
            Enemy self = (obj as Enemy);
            // Same payout as the other enemies: EnemyKilled, both kill counters and currency at x
            // and z, then the death coroutine.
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
