using System;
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
