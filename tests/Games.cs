/*
 * Plays whole games through the host, tapping the dice until one ends, and keeps what the screen
 * said with where both pieces stood each time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One played game, rebuilt from the host's printed lines: each screen or star-prize message with
/// both pieces' cells at that moment, plus the closing win message and firework counts.
/// </summary>
class Game {
	public struct Step {
		public string text;
		public int player, ai;
	}

	public List<Step> steps = new List<Step>();
	public string printed = "";
	public string winText;
	/// <summary>
	/// Fireworks alive three seconds after the game ends, and then six seconds after that.
	/// </summary>
	public int fireworksSoon, fireworksLater;

	/// <summary>
	/// Each game is played once per background, seed and mode; later requests return the stored
	/// record.
	/// </summary>
	static Dictionary<(int, int, bool), Game> played = new Dictionary<(int, int, bool), Game>();

	// Opens the game screen from the menu with the given background and player count.
	public static string open(int _background, bool _single, int _manualMove = 0, int _gfx = 1)
	{
		// The menu starts first, so the settings written after it replace its defaults before the
		// game screen loads.
		Play.start();
		PlayerPrefs.SetInt("bgIndex", _background);
		PlayerPrefs.SetInt("manualMove", _manualMove);
		PlayerPrefs.SetInt("gfxEnabled", _gfx);
		return Play.tap(_single ? "Button_1" : "Button_2", 1);
	}

	public static Game play(int _background, int _seed, bool _single = true)
	{
		if (played.TryGetValue((_background, _seed, _single), out Game _game))
			return _game;
		_game = played[(_background, _seed, _single)] = new Game { printed = open(_background, _single) };
		// Seeded after the screen opens, so the rolls depend on the seed.
		Random.InitState(_seed);
		// Each round taps the dice (both of them in two-player mode) and runs one second as 30
		// frames, for at most 2000 rounds.
		for (int i = 0; i < 2000 && !GlobalGameManager.gameIsCompleted; i++)
		{
			Engine.tap(GameObject.Find("Dice"));
			if (!_single)
				Engine.tap(GameObject.Find("Dice_2"));
			for (int f = 0; f < 30; f++)
				_game.printed += Play.wait(1 / 30f);
		}
		_game.printed += Play.wait(3);
		_game.winText = GameObject.Find("winPlaneText").GetComponent<TextMesh>().text;
		_game.fireworksSoon = Engine.all.Count(o => o.name == "fireWorks(Clone)");
		_game.printed += Play.wait(6);
		_game.fireworksLater = Engine.all.Count(o => o.name == "fireWorks(Clone)");
		// Both pieces start on cell 1. Each "at cell" line updates one of them, with 20 and 14
		// being the prefix lengths, and each message step takes the cells known at that point.
		int _player = 1, _ai = 1;
		foreach (string _line in _game.printed.Split('\n'))
			if (_line.StartsWith("__player_1: at cell "))
				_player = int.Parse(_line.Substring(20));
			else if (_line.StartsWith("__AI: at cell "))
				_ai = int.Parse(_line.Substring(14));
			else if (_line.StartsWith("screenText: ") || _line.StartsWith("starPrizeText: "))
				_game.steps.Add(new Step { text = _line, player = _player, ai = _ai });
		return _game;
	}
}
