/*
 * Drives the console host as a person would, keeping what it prints.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	static StringWriter output;

	// Starts the host on a fresh engine: the logos, then the menu.
	public static string start(int _width = 480, int _height = 800)
	{
		Screen.width = _width;
		Screen.height = _height;
		output = new StringWriter();
		Program.start(output);
		return printed();
	}

	// A command as typed, with the 30 seconds that follow it.
	public static string command(string _line)
	{
		Program.command(_line);
		return printed();
	}

	// A tap, on empty space for no name, and the given seconds after it.
	public static string tap(string _name, float _seconds)
	{
		Engine.tap(_name == null ? null : GameObject.Find(_name));
		return wait(_seconds);
	}

	public static string wait(float _seconds)
	{
		Program.run(_seconds);
		return printed();
	}

	public static string screen { get { return SceneManager.GetActiveScene().name; } }

	static string printed()
	{
		string _text = output.ToString();
		output.GetStringBuilder().Clear();
		return _text;
	}
}
