/*
 * Colors this object through a TFSM state machine: Start registers Idle and PickColour for this
 * type, selects Idle and picks an initial color, and Update runs the machine every frame. A left
 * click switches to PickColour, which recolors once and returns Idle's type. A right click writes
 * yellow into Idle's globalColour, which Idle paints for two frames before resetting it to black.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalsDemo : MonoBehaviour, ITFSMClient
{
	public List<Color> localColor;
	
	private TFSMState currentState;
	private TFSMState previousState;
	
	
	public TFSMState CurrentState
	{
		get 
		{
			return currentState;
		}
		
		set 
		{
			currentState = value;
		}
	}
	
	
	public TFSMState PreviousState
	{
		get 
		{
			return previousState;
		}
		
		set 
		{
			previousState = value;
		}
	}
	
	
	void Start()
	{
		// Register States
		TFSM.Instance.RegisterState<Idle>(typeof(GlobalsDemo));
		TFSM.Instance.RegisterState<PickColour>(typeof(GlobalsDemo));
		

		// Set default state
		TFSM.Instance.SetState(this, typeof(Idle));
		
		PickAColorAtRandom();
	}
	
	
	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0))
		{
			TFSM.Instance.SetState(this, typeof(PickColour));
		}
		else if (Input.GetMouseButtonDown(1))
		{
			(TFSM.Instance.GetState(this, typeof(Idle)) as Idle).globalColour = Color.yellow;
		}
	}

	
	private void PickAColorAtRandom()
	{
		Color newColor = Color.black;

		do
		{
			// Random.Range with ints excludes the upper bound, so any index is valid; localColor
			// must hold at least one color.
			newColor = localColor[Random.Range(0, localColor.Count)];
		}
		while(newColor == gameObject.renderer.material.color && localColor.Count > 1);
		
		gameObject.renderer.material.color = newColor;
	}
	
	
	void Update()
	{
		TFSM.Instance.Execute(this);
	}
	
	
	// States
	public class Idle : TFSMState
	{
		private float globalCounter;
		private int frame;
		private int firstFrame;
		
		public Color globalColour = Color.black;
		
		public override void PrepareToExecute(ITFSMClient obj)
		{
			
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			// Performing actions based on globals
			if (globalColour != Color.black)
			{
				// Counts each frame once even if called repeatedly. E.g. yellow set at frame 50:
				// frame and firstFrame become 50, so no reset; at frame 51 they differ and
				// everything clears.
				if (Time.frameCount != frame)
				{
					frame = Time.frameCount;
					if (firstFrame == 0)
					{
						firstFrame = frame;
					}
					
					globalCounter += Time.deltaTime;
					
				}
				
				GlobalsDemo demoObj;
				demoObj = obj as GlobalsDemo;
				if (demoObj != null)
				{
					demoObj.renderer.material.color = globalColour;
				}
				
				// Checking for and resetting when the last frame has been processed
				if (firstFrame != 0 && firstFrame != frame)
				{
					firstFrame 		= 0;
					frame 			= 0;
					globalCounter 	= 0.0f;
					globalColour	= Color.black;
				}
			}
			
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			
		}
	}
	
	
	public class PickColour : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			GlobalsDemo demoObj;
			demoObj = obj as GlobalsDemo;
			if (demoObj != null)
			{
				demoObj.PickAColorAtRandom();
			}
			
			// Returns Idle's type so the recolor runs on a single pass.
			return typeof(Idle);
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			
		}
	}
}
