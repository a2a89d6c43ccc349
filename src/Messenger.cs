using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Callback.
/// </summary>
public delegate void Callback();

/// <summary>
/// Callback.
/// </summary>
/// <param name='T'>
/// Type.
/// </param>
/// <param name='arg1'>
/// Argument1.
/// </param>
public delegate void Callback<T>(T arg1);

/// <summary>
/// Callback.
/// </summary>
/// <param name='T'>
/// T type.
/// </param>
/// <param name='U'>
/// U type.
/// </param>
/// <param name='arg1'>
/// Argument1.
/// </param>
/// <param name='arg2'>
/// Argument2.
/// </param>
public delegate void Callback<T,U>(T arg1, U arg2);

/// <summary>
/// Callback.
/// </summary>
/// <param name='T'>
/// T type.
/// </param>
/// <param name='U'>
/// U type.
/// </param>
/// <param name='V'>
/// V type.
/// </param>
/// <param name='arg1'>
/// Argument1.
/// </param>
/// <param name='arg2'>
/// Argument2.
/// </param>
/// <param name='arg3'>
/// Argument3.
/// </param>
public delegate void Callback<T,U,V>(T arg1, U arg2, V arg3);

/// <summary>
/// Messenger mode.
/// </summary>
public enum MessengerMode {
	/// <summary>
	/// Selects whether a message needs at least one listener.
	/// </summary>
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER,
}

/// <summary>
/// Sends a message by name, with three arguments, to every listener of that name.
/// </summary>
static public class Messenger<T, U, V> {
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	// A message nobody listens to is dropped without a word.
	private const MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

	static public void AddListener(string eventType, Callback<T, U, V> handler) {
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		eventTable[eventType] = (Callback<T, U, V>)d + handler;
	}

	static public void RemoveListener(string eventType, Callback<T, U, V> handler) {
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
			eventTable[eventType] = (Callback<T, U, V>)d - handler;
	}

	static public void Broadcast(string eventType, T arg1, U arg2, V arg3) {
		Broadcast(eventType, arg1, arg2, arg3, DEFAULT_MODE);
	}

	static public void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode) {
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		Callback<T, U, V> callback = d as Callback<T, U, V>;
		if (callback != null)
			callback(arg1, arg2, arg3);
		else if (mode == MessengerMode.REQUIRE_LISTENER)
			Debug.LogError("Broadcasting message \"" + eventType + "\" but no listener found.");
	}
}
