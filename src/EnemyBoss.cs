/*
 * Drives a boss through a three-state machine. Intro moves it forward until it reaches
 * rangeMiddle, Run holds it swaying in a narrow band around that depth, and Die pays out score and
 * currency and starts the death coroutine. Start must register the states with TFSM before
 * SetState picks Intro. In this class Die is entered only from UpdateHealth, which also flashes
 * the sprite on damage and sends a one-time enrage broadcast. EnemyDead adds endless-mode
 * bookkeeping or a level-end broadcast before handing over to the base death routine.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class EnemyBoss : Enemy, ITFSMClient
{
    /// <summary>
    /// Gun object that MinigunAnimation places to match the boss's current sprite frame.
    /// </summary>
    public GameObject objGun;
    public int enrageHealth;
 
    public tk2dSpriteCollectionData spriteCollection;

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
  
    public override void Start()
    {
        // rangeMiddle and rangeClose are fixed here from the player's depth at start. For example,
        // player z 0 gives rangeMiddle -100 and rangeClose -5.
        playerPosition = objPlayer.transform.position.z;
        health = maxHealth;
        rangeFar = transform.position.z;
        distracted = false;
        stopSpeed = objPlayer.GetComponent<PlayerController>().playerSpeed * 0.75f;
        closeEnoughRange = 0.0f;
        rangeFar = transform.position.z;
        rangeMiddle = playerPosition - 100;
        rangeClose = playerPosition - 5;
        deathTime = 0.1f;
        // register states
        TFSM.Instance.RegisterState<Intro>(typeof(EnemyBoss));
        TFSM.Instance.RegisterState<Run>(typeof(EnemyBoss));
        TFSM.Instance.RegisterState<Die>(typeof(EnemyBoss));

        // start machine
        TFSM.Instance.SetState(this, typeof(Intro));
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
    public override void UpdateHealth(float change)
    {
        float preHealth = health;
        health = health + change;
        
        // Only a loss of health restarts the damage flash; a heal or a zero change leaves it
        // alone.
        if(preHealth > health)
        {
            GetComponentInChildren<ColorAnim>().ResetToBeginning();
            GetComponentInChildren<ColorAnim>().PlayForward();
        }

        // enraged stays true afterwards, so this fires once. Example: maxHealth 100 and
        // enrageHealth 40; a hit of -70 leaves 30, which flashes and enrages, and a later -30
        // reaches 0 and enters Die.
        if (health <= enrageHealth && !enraged)
        {
            Debug.Log("ENRAGE");
            enraged = true;
            Messenger.Broadcast("BossEnrage");
        }

        if (health <= 0)
        {
            health = 0;
            // Hits that land before the boss is gone find it dead already, so it pays once.
            if (!isDead)
            {
                isDead = true;
                TFSM.Instance.SetState(this, typeof(Die));
            }
        }
    }

    /// <summary>
    /// Picks the gun's local offset by comparing the current frame id with the ids of frames boss_1
    /// to boss_8. boss_4 sits nearer (z 23), boss_6 farther (z 29), and boss_5 to boss_7 one unit
    /// lower on x. A frame not in the list leaves the gun where it was.
    /// </summary>
    private void MinigunAnimation()
    {
        if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId ==
		    zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_1"))
        {
			objGun.transform.localPosition = new Vector3(12.0f, 10.0f, 25.0f);
		}
        else if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId ==
                 zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_2"))
        {
            objGun.transform.localPosition = new Vector3(12.0f, 10.0f, 25.0f);
		}
        else if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId ==
                 zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_3"))
        {
            objGun.transform.localPosition = new Vector3(12.0f, 10.0f, 25.0f);
		}
        else if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId ==
                 zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_4"))
        {
			objGun.transform.localPosition = new Vector3(12.0f, 10.0f, 23.0f);
		}
        else if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId == 
                 zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_5"))
        {
            objGun.transform.localPosition = new Vector3(11.0f, 10.0f, 25.0f);
		}
        else if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId ==
                 zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_6"))
        {
            objGun.transform.localPosition = new Vector3(11.0f, 10.0f, 29.0f);
		}
        else if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId ==
                 zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_7"))
        {
            objGun.transform.localPosition = new Vector3(11.0f, 10.0f, 25.0f);
		}
        else if (zombieSprite.GetComponent<tk2dAnimatedSprite>().spriteId ==
                 zombieSprite.GetComponent<tk2dAnimatedSprite>().GetSpriteIdByName("boss_8"))
        {
            objGun.transform.localPosition = new Vector3(12.0f, 10.0f, 25.0f);
		}
    }

    /// <summary>
    /// Pushes the boss one unit along x away from the other collider; on equal x it moves left.
    /// </summary>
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
        // Steps toward the distraction at up to 50 units per second, scaled by deltaTime.
        transform.position = Vector3.MoveTowards(transform.position, col.transform.position, Time.deltaTime * 50);
        distracted = true;
    }

    // Called when the ennemy has to go to his death
    public override IEnumerator EnemyDead(float after)
    {
     // This method has no yield, so its body runs as soon as it is called, before the base
     // coroutine it returns is started.
     if (levelController.GetComponent<LevelController>().isEndless)
        {
            levelController.GetComponent<EndlessNewController>().StartTransition();
            
            GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
            gameData.bossKilledCounter++;

            Debug.Log("Endless Mode - gameData.bossKilledCounter = " + gameData.bossKilledCounter);
            
            // The checks are independent, so every threshold already reached fires again on each
            // kill: the tenth kill triggers both the 1-boss and 10-boss achievements.
            if (gameData.bossKilledCounter >= 1)
            {
                Debug.Log("Achievement - defeat 1 boss in endless mode");
                SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_BOSS_ENDLESS_1");
            }
            if (gameData.bossKilledCounter >= 10)
            {
                Debug.Log("Achievement - defeat 10 boss in endless mode");
                SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_BOSS_ENDLESS_10");
            }
            if (gameData.bossKilledCounter >= 100)
            {
                Debug.Log("Achievement - defeat 100 boss in endless mode");
                SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_BOSS_ENDLESS_100");
            }
        }
        else
        {
            Messenger.Broadcast("BossDied");
        }

        return base.EnemyDead(after);
    }

    public class Intro : TFSMState
    {
        
        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            EnemyBoss self = (obj as EnemyBoss);
            self.CalcTranslation();
            
            self.MoveVertical(self.translation);

            // Bounds are x -50..50, y 50..120 and z -120..-50. With player z 0, rangeMiddle is
            // -100, so the switch to Run comes once z reaches -100.
            self.transform.position = new Vector3(
                Mathf.Clamp(self.transform.localPosition.x, -50, 50),
                Mathf.Clamp(self.transform.localPosition.y, 50, 120),
                Mathf.Clamp(self.transform.localPosition.z, -120, -50)
            );
            if (self.transform.position.z >= self.rangeMiddle)
            {
                return typeof(Run);
            }
            return null;
        }
        
    }

    public class Run : TFSMState
    {
        public override void PrepareToExecute(ITFSMClient obj)
        {
            // Sent once, on entering Run.
            Messenger.Broadcast("StartPhase");
        }
        
        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            EnemyBoss self = (obj as EnemyBoss);
            // Local-space sway: the x offset peaks at 0.5 per call on a slow cycle, and the z
            // offset at 0.25 on a faster one.
            self.transform.Translate(new Vector3(
               Mathf.Cos(Time.time/2) / 2.0f,
               0,
               Mathf.Sin(Time.time*2) / 4.0f
               )
           );
           
           // x is kept within -15..15 and z within 5 of rangeMiddle (for -100, that is -105..-95).
           // y is set to the negated world z from before this clamp, so height tracks depth.
           self.transform.position = new Vector3(
               Mathf.Clamp(self.transform.localPosition.x, -15, 15),
               -self.transform.position.z,
               Mathf.Clamp(self.transform.localPosition.z, self.rangeMiddle - 5.0f, self.rangeMiddle + 5.0f)
           );
            
            // Run never leaves by itself; in this class only UpdateHealth moves the boss on to
            // Die.
            return null;
        }
    }

    public class Die : TFSMState
    {
        public override void PrepareToExecute(ITFSMClient obj)
        {
            // Counts the kill on the level's ScoreCalculator, pays currency at the boss's x and z,
            // then starts EnemyDead with deathTime (0.1 s from Start).
            Enemy self = (obj as Enemy);
            Messenger.Broadcast("BossKilled");
            self.levelController.GetComponent<ScoreCalculator>().killAmt++;
            self.levelController.GetComponent<ScoreCalculator>().totalKillAmt++;

            Messenger.Broadcast("GainCurrency", self.currency, self.transform.position.x, self.transform.position.z);
            self.StartCoroutine(self.EnemyDead(self.deathTime));


        }
        
        public override Type ExecuteStateLogic(ITFSMClient obj)
        {
            return null;
        }

        public override void ExecutionDone(ITFSMClient obj)
        {
            
        }
    }
}
