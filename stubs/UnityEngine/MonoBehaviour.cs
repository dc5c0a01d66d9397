/*
 * Stand-in for the Unity engine: scripts and their coroutines. A script's Awake, Start and Update
 * are found by name; a coroutine runs to its first yield at once and then goes on frame by frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class MonoBehaviour : Behaviour {
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	bool awoken, started;

	public Coroutine StartCoroutine(IEnumerator _routine)
	{
		var _coroutine = new Coroutine(_routine, this);
		Engine.coroutines.Add(_coroutine);
		_coroutine.advance();
		return _coroutine;
	}

	public static void print(object _message)
	{
		Console.Error.WriteLine(_message);
	}

	internal void awake()
	{
		if (awoken)
			return;
		awoken = true;
		call("Awake");
	}

	internal void start()
	{
		awake();
		if (started || !enabled)
			return;
		started = true;
		call("Start");
	}

	// Start before the first Update, then Update.
	internal void update()
	{
		start();
		if (enabled && gameObject.activeInHierarchy)
			call("Update");
	}

	void call(string _name)
	{
		var _key = (GetType(), _name);
		if (!methods.TryGetValue(_key, out MethodInfo _method))
			methods[_key] = _method = GetType().GetMethod(_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
		_method?.Invoke(this, null);
	}

	internal override Component copy()
	{
		var _copy = (MonoBehaviour) base.copy();
		_copy.awoken = _copy.started = false;
		return _copy;
	}
}

public class Coroutine {
	readonly IEnumerator routine;
	readonly MonoBehaviour owner;
	double resumeAt;
	Coroutine waitingOn;
	internal bool done;

	internal Coroutine(IEnumerator _routine, MonoBehaviour _owner)
	{
		routine = _routine;
		owner = _owner;
	}

	// Goes on to the next yield once what it waits for is over.
	internal void step()
	{
		if (owner.gameObject.destroyed || !owner.gameObject.activeInHierarchy)
			done = true;
		else if ((waitingOn == null || waitingOn.done) && Time.now >= resumeAt)
			advance();
	}

	internal void advance()
	{
		if (!routine.MoveNext())
		{
			done = true;
			return;
		}
		waitingOn = routine.Current as Coroutine;
		resumeAt = routine.Current is WaitForSeconds _wait ? Time.now + _wait.seconds - 1e-6 : 0;
	}
}

public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds(float _seconds)
	{
		seconds = _seconds;
	}
}

}
