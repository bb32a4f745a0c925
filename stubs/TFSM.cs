// Stand-in for the TFSM state-machine library: state types registered per client type, one
// instance of each shared by every client of that type; SetState ends the old state and prepares
// the new one; Execute runs the current state's logic and moves to the state type it returns.
using System;
using System.Collections.Generic;
using UnityEngine;

public interface ITFSMClient
{
	TFSMState CurrentState { get; set; }
	TFSMState PreviousState { get; set; }
}

public abstract class TFSMState
{
	/// <summary>The state's type name, "Outer+Inner" for a nested class.</summary>
	public string StateName { get { return GetType().ToString(); } }

	public virtual void PrepareToExecute(ITFSMClient obj) { }

	/// <summary>The state type to move to, or null to stay.</summary>
	public abstract Type ExecuteStateLogic(ITFSMClient obj);

	public virtual void ExecutionDone(ITFSMClient obj) { }

	public override string ToString() { return StateName; }
}

public class TFSM
{
	public static readonly TFSM Instance = new TFSM();

	readonly Dictionary<Type, Dictionary<Type, TFSMState>> states = new Dictionary<Type, Dictionary<Type, TFSMState>>();

	public void RegisterState<TState>(Type clientType) where TState : TFSMState, new()
	{
		Dictionary<Type, TFSMState> byType;
		if (!states.TryGetValue(clientType, out byType)) states[clientType] = byType = new Dictionary<Type, TFSMState>();
		if (!byType.ContainsKey(typeof(TState))) byType[typeof(TState)] = new TState();
	}

	/// <summary>The state registered for the client's type, or for the nearest base type that has it.</summary>
	public TFSMState GetState(ITFSMClient client, Type stateType)
	{
		for (Type t = client.GetType(); t != null; t = t.BaseType)
		{
			Dictionary<Type, TFSMState> byType;
			TFSMState state;
			if (states.TryGetValue(t, out byType) && byType.TryGetValue(stateType, out state)) return state;
		}
		return null;
	}

	public void SetState(ITFSMClient client, Type stateType)
	{
		TFSMState next = GetState(client, stateType);
		if (next == null)
		{
			Debug.LogError("TFSM: state " + stateType + " is not registered for " + client.GetType());
			return;
		}
		if (client.CurrentState != null) client.CurrentState.ExecutionDone(client);
		client.PreviousState = client.CurrentState;
		client.CurrentState = next;
		next.PrepareToExecute(client);
	}

	public void Execute(ITFSMClient client)
	{
		if (client.CurrentState == null) return;
		Type next = client.CurrentState.ExecuteStateLogic(client);
		if (next != null) SetState(client, next);
	}
}
