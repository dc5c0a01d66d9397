/*
 * Stand-in for the Unity engine: the player loop, which the console host drives in place of the
 * engine. It holds the running screen's objects, runs one frame at a time, turns the host's taps
 * and key presses into input, and has the host build each screen that is loaded.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {

public static class Engine {
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Coroutine> coroutines = new List<Coroutine>();
	static List<(GameObject target, double at)> doomed = new List<(GameObject, double)>();
	static Queue<Input.State> inputs = new Queue<Input.State>();
	internal static string sceneName = "", pendingScene;

	// The host builds the named screen's objects.
	public static Action<string> buildScene;
	// Called for each clip that starts where it can be heard.
	public static Action<AudioSource> played;
	// Set by Application.Quit.
	public static bool quitting;

	public static IReadOnlyList<GameObject> all { get { return objects; } }

	// Makes a fresh engine: no objects, no saved settings, time at 0.
	public static void reset()
	{
		objects.Clear();
		coroutines.Clear();
		doomed.Clear();
		inputs.Clear();
		pendingScene = null;
		sceneName = "";
		quitting = false;
		Time.reset();
		AudioListener.volume = 1;
		AudioListener.pause = false;
		PlayerPrefs.DeleteAll();
		Input.next(default(Input.State));
	}

	// Keeps a prefab out of the frames; Instantiate brings in copies of it.
	public static void prefab(GameObject _prefab)
	{
		objects.Remove(_prefab);
		foreach (Transform _child in _prefab.transform.children)
			prefab(_child.gameObject);
	}

	// A tap on the object, or on empty space when it is null: touch Began, then touch Ended.
	public static void tap(GameObject _target)
	{
		var _point = new Vector2(Screen.width / 2, Screen.height / 2);
		inputs.Enqueue(new Input.State { touch = new Touch { phase = TouchPhase.Began, position = _point }, target = _target });
		inputs.Enqueue(new Input.State { touch = new Touch { phase = TouchPhase.Ended, position = _point }, target = _target, mouseUp = true });
	}

	public static void press(KeyCode _key)
	{
		inputs.Enqueue(new Input.State { key = _key });
	}

	public static void frame()
	{
		Input.next(inputs.Count > 0 ? inputs.Dequeue() : default(Input.State));
		Time.step();
		var _scripts = new List<MonoBehaviour>();
		foreach (GameObject _object in objects.ToArray())
			if (_object.activeInHierarchy)
				foreach (Component _component in _object.components)
					if (_component is MonoBehaviour _script)
						_scripts.Add(_script);
		foreach (MonoBehaviour _script in _scripts)
			if (_script.gameObject.activeInHierarchy)
				_script.awake();
		foreach (MonoBehaviour _script in _scripts)
			if (_script.gameObject.activeInHierarchy)
				_script.start();
		foreach (MonoBehaviour _script in _scripts)
			if (_script.gameObject.activeInHierarchy)
				_script.update();
		foreach (Coroutine _coroutine in coroutines.ToArray())
			_coroutine.step();
		coroutines.RemoveAll(c => c.done);
		foreach (var _doomed in doomed.ToArray())
			if (Time.now >= _doomed.at)
				remove(_doomed.target);
		doomed.RemoveAll(d => d.target.destroyed);
		if (pendingScene != null)
			load();
	}

	internal static void doom(GameObject _target, float _delay)
	{
		doomed.Add((_target, Time.now + _delay - 1e-6));
	}

	static void remove(GameObject _object)
	{
		_object.destroyed = true;
		objects.Remove(_object);
		foreach (Transform _child in _object.transform.children.ToArray())
			remove(_child.gameObject);
	}

	// The host builds the new screen while the old one's objects are still there to look at.
	static void load()
	{
		GameObject[] _old = objects.ToArray();
		coroutines.Clear();
		doomed.Clear();
		sceneName = pendingScene;
		pendingScene = null;
		Time.levelStart = Time.now;
		buildScene?.Invoke(sceneName);
		foreach (GameObject _object in _old)
			remove(_object);
	}
}

}
