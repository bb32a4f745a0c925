// Stand-in for the messenger library (Messenger, Callback): a real event table. Broadcast calls
// every listener with the given arguments; a broadcast with no listener does nothing.
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

public static class Messenger
{
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	static void Add(string eventType, Delegate handler)
	{
		Delegate current;
		eventTable.TryGetValue(eventType, out current);
		// A listener whose signature differs from the event's throws InvalidOperationException
		// here, while the messenger library throws its own ListenerException.
		if (current != null && current.GetType() != handler.GetType())
		{
			throw new InvalidOperationException("Listener for " + eventType + " has signature " + handler.GetType().Name + ", the event has " + current.GetType().Name);
		}
		eventTable[eventType] = Delegate.Combine(current, handler);
	}

	static void Remove(string eventType, Delegate handler)
	{
		Delegate current;
		// Removing a listener from an event that has none returns quietly here, while the
		// messenger library throws a ListenerException in that case.
		if (!eventTable.TryGetValue(eventType, out current)) return;
		current = Delegate.Remove(current, handler);
		if (current == null) eventTable.Remove(eventType); else eventTable[eventType] = current;
	}

	static T Listeners<T>(string eventType) where T : class
	{
		Delegate current;
		if (!eventTable.TryGetValue(eventType, out current)) return null;
		var typed = current as T;
		if (typed == null) throw new InvalidOperationException("Broadcasting " + eventType + " as " + typeof(T).Name + ", its listeners take " + current.GetType().Name);
		return typed;
	}

	public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
	public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
	public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }
	public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Add(eventType, handler); }

	public static void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
	public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
	public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Remove(eventType, handler); }
	public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Remove(eventType, handler); }

	public static void Broadcast(string eventType) { Listeners<Callback>(eventType)?.Invoke(); }
	public static void Broadcast<T>(string eventType, T arg1) { Listeners<Callback<T>>(eventType)?.Invoke(arg1); }
	public static void Broadcast<T, U>(string eventType, T arg1, U arg2) { Listeners<Callback<T, U>>(eventType)?.Invoke(arg1, arg2); }
	public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3) { Listeners<Callback<T, U, V>>(eventType)?.Invoke(arg1, arg2, arg3); }
}
