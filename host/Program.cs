/*
 * The console host: does the engine's part for the game. It loads the logo screen, then runs 30
 * simulated seconds of frames at the start and after each command read from standard input. As
 * the frames run it prints each screen it loads, each new text on the screen and each clip that
 * is heard; after them, what changed on the screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	const float secondsPerCommand = 30;
	static TextWriter output = Console.Out;
	static Dictionary<TextMesh, string> texts = new Dictionary<TextMesh, string>();
	// What each object looked like when last reported: its look, whether it is shown, and where.
	static Dictionary<GameObject, (string look, bool shown, string place)> seen = new Dictionary<GameObject, (string, bool, string)>();

	public static void Main()
	{
		start(Console.Out);
		string _line;
		while (!Engine.quitting && (_line = Console.ReadLine()) != null && _line.Trim() != "quit")
			command(_line);
	}

	public static void start(TextWriter _output)
	{
		output = _output;
		Engine.reset();
		texts.Clear();
		seen.Clear();
		Engine.buildScene = _name => {
			report();
			output.WriteLine("screen: " + _name);
			Scenes.build(_name);
		};
		Engine.played = _source => output.WriteLine("sound: " + _source.clip.name);
		SceneManager.LoadScene("_logo-c#");
		run(secondsPerCommand);
	}

	public static void command(string _line)
	{
		input(_line);
		run(secondsPerCommand);
	}

	// An object's name taps it, a name that is no shown object taps empty space, esc presses
	// Escape and an empty line only lets time pass.
	public static void input(string _line)
	{
		_line = _line.Trim();
		if (_line == "esc")
			Engine.press(KeyCode.Escape);
		else if (_line != "")
			Engine.tap(GameObject.Find(_line));
	}

	public static void run(float _seconds)
	{
		for (int i = 0; i < _seconds * 30 && !Engine.quitting; i++)
		{
			Engine.frame();
			showNew();
		}
		report();
	}

	// The board cell nearest to a piece, counted from 1; 0 off the board.
	public static int cellOf(GameObject _piece)
	{
		if (Scenes.cells == null)
			return 0;
		Vector3 _at = _piece.transform.position;
		return Enumerable.Range(1, Scenes.cells.Length).OrderBy(n => Vector3.Distance(Scenes.cells[n - 1].transform.position, new Vector3(_at.x, 0, _at.z))).First();
	}

	// New texts, and the look of objects that came since the last frame.
	static void showNew()
	{
		foreach (GameObject _object in Engine.all.ToArray())
		{
			var _text = _object.GetComponent<TextMesh>();
			if (_text != null)
			{
				if (_object.activeInHierarchy && !string.IsNullOrEmpty(_text.text) && (!texts.TryGetValue(_text, out string _last) || _last != _text.text))
					output.WriteLine(_object.name + ": " + _text.text);
				texts[_text] = _text.text;
			}
			else if (_object.GetComponent<Renderer>() != null && !seen.ContainsKey(_object) && Time.timeSinceLevelLoad > 0)
			{
				seen[_object] = stateOf(_object);
				if (seen[_object].shown)
					output.WriteLine(_object.name + ": " + seen[_object].look + (isPiece(_object) ? " at " + seen[_object].place : ""));
			}
		}
	}

	static void report()
	{
		var _live = new HashSet<GameObject>(Engine.all);
		foreach (GameObject _object in seen.Keys.ToArray())
		{
			var _was = seen[_object];
			if (!_live.Contains(_object))
			{
				seen.Remove(_object);
				continue;
			}
			var _now = seen[_object] = stateOf(_object);
			if (_now.shown != _was.shown)
				output.WriteLine(_object.name + (_now.shown ? ": shown" : ": hidden"));
			if (_now.shown && _now.look != _was.look)
				output.WriteLine(_object.name + ": " + _now.look);
			if (_now.shown && _now.place != _was.place)
				output.WriteLine(_object.name + ": at " + _now.place);
		}
	}

	static bool isPiece(GameObject _object)
	{
		return Scenes.cells != null && (_object.name == "__player_1" || _object.name == "__AI");
	}

	// The name of the texture an object shows, or of its material when it has no texture.
	public static string lookOf(GameObject _object)
	{
		Material _material = _object.GetComponent<Renderer>().material;
		return _material.mainTexture != null ? _material.mainTexture.name : _material.name;
	}

	static (string look, bool shown, string place) stateOf(GameObject _object)
	{
		return (lookOf(_object),
			_object.activeInHierarchy && _object.GetComponent<Renderer>().enabled,
			isPiece(_object) ? "cell " + cellOf(_object) : _object.transform.position.ToString());
	}
}
