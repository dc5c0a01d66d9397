/*
 * Stand-in for the Unity engine: time, the device and the program around the scripts. Time moves
 * a fixed 1/30 s a frame, times timeScale; settings are kept in memory; resources are files
 * under Resources/ beside the program.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

public static class Time {
	internal const float frameLength = 1 / 30f;
	internal static double now, unscaledNow, levelStart;

	public static float timeScale = 1;
	public static float fixedDeltaTime = 0.02f;
	public static float deltaTime { get; private set; }
	public static float time { get { return (float) now; } }
	public static float timeSinceLevelLoad { get { return (float) (now - levelStart); } }

	internal static void step()
	{
		deltaTime = frameLength * timeScale;
		now += deltaTime;
		unscaledNow += frameLength;
	}

	internal static void reset()
	{
		now = unscaledNow = levelStart = 0;
		deltaTime = 0;
		timeScale = 1;
	}
}

public static class Application {
	public static int targetFrameRate;
	public static bool runInBackground;

	public static void Quit()
	{
		Engine.quitting = true;
	}
}

public static class Screen {
	// A portrait phone unless the host says otherwise.
	public static int width = 480, height = 800;
	public static int sleepTimeout;
}

public static class SleepTimeout {
	public const int NeverSleep = -1;
}

public static class PlayerPrefs {
	static Dictionary<string, object> saved = new Dictionary<string, object>();

	public static void SetInt(string _key, int _value) { saved[_key] = _value; }
	public static void SetString(string _key, string _value) { saved[_key] = _value; }
	public static bool HasKey(string _key) { return saved.ContainsKey(_key); }
	public static void DeleteAll() { saved.Clear(); }

	public static int GetInt(string _key, int _default = 0)
	{
		return saved.TryGetValue(_key, out object _value) && _value is int _int ? _int : _default;
	}

	public static string GetString(string _key, string _default = "")
	{
		return saved.TryGetValue(_key, out object _value) && _value is string _text ? _text : _default;
	}
}

public static class Resources {
	// Finds Resources/<path>.* beside the program and gives a Font or a Material of that name.
	public static Object Load(string _path, Type _type)
	{
		string _folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(_path));
		string _name = Path.GetFileName(_path);
		if (!Directory.Exists(_folder) || Directory.GetFiles(_folder, _name + ".*").Length == 0)
			return null;
		if (_type == typeof(Font))
			return new Font { name = _name };
		return _type == typeof(Material) ? new Material(_name) : null;
	}
}

}

namespace UnityEngine.SceneManagement {

public struct Scene {
	public string name { get; internal set; }
}

public static class SceneManager {
	// The screen changes at the end of the frame.
	public static void LoadScene(string _name)
	{
		Engine.pendingScene = _name;
	}

	public static Scene GetActiveScene()
	{
		return new Scene { name = Engine.sceneName };
	}
}

}
