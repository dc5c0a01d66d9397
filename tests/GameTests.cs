/*
 * Checks whole-game rules on the Game records built in tests/Games.cs, where each screen message
 * carries both pieces' cells at that moment. A rule shows as a change between a message's step and
 * the next step. Ladder, snake and star cells for each background are written here as text and
 * parsed with table. find tries seeds 1 to 20 in order for a game in which a wanted event happens.
 * The later tests drive the host tap by tap through Play to check the second die, manual movement,
 * pausing, sound, the HUD buttons, graphics effects and the animations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	// Each background's ladders and snakes, from cell to cell, and its stars.
	static readonly string[] ladders = { "6-27 17-39 36-55 57-77 89-93", "22-43 32-54 59-78 74-94 6-16", "9-30 26-44 41-62 54-74 76-84", "3-24 13-35 38-57 55-75 85-97", "3-24 28-46 40-59 66-86 56-64" };
	/// <summary>
	/// Index i belongs to background i; in each pair the first cell is where the piece lands and
	/// the second where it ends, so snake pairs go down.
	/// </summary>
	static readonly string[] snakes = { "29-16 45-19 73-54 79-62 99-76", "14-3 70-34 64-47 89-72 98-79", "52-45 32-6 39-16 99-82 96-77", "15-2 64-40 54-31 89-72 95-76 99-77", "90-75 32-7 22-5 96-85 76-57 68-50 99-23" };
	/// <summary>
	/// Star cells are single numbers, not pairs; background 4 has nine of them.
	/// </summary>
	static readonly string[] stars = { "8 25 58 96", "11 35 67 82", "18 7 56 93", "16 32 62 93", "8 16 27 36 48 58 73 83 92" };

	/// <summary>
	/// Turns "6-27 17-39" into {6: 27, 17: 39} by splitting pairs on spaces and each pair on the
	/// dash; a start cell listed twice makes ToDictionary throw.
	/// </summary>
	static Dictionary<int, int> table(string _pairs)
	{
		return _pairs.Split(' ').Select(p => p.Split('-')).ToDictionary(p => int.Parse(p[0]), p => int.Parse(p[1]));
	}

	// The first of the background's games in which the condition holds.
	static Game find(int _background, Func<Game, bool> _holds, bool _single = true)
	{
		// Game.play stores each game by background, seed and mode, so the second call on success
		// returns the same record without playing again; after seed 20 the search gives up.
		for (int _seed = 1; _seed <= 20; _seed++)
			if (_holds(Game.play(_background, _seed, _single)))
				return Game.play(_background, _seed, _single);
		throw new Exception("no such game");
	}

	/// <summary>
	/// True when any recorded line contains the text anywhere, so a fragment such as "jackpot"
	/// matches the full message.
	/// </summary>
	static bool has(Game _game, string _text)
	{
		return _game.steps.Any(s => s.text.Contains(_text));
	}

	// Each roll in order: who rolled, the die and whether it was too big.
	static List<(bool player, int die, bool tooBig, int step)> rolls(Game _game)
	{
		var _rolls = new List<(bool, int, bool, int)>();
		// The player is assumed to roll first. A rolling message sets whose turn it is until the
		// next one, and each result line after it is credited to that side.
		bool _player = true;
		for (int i = 0; i < _game.steps.Count; i++)
		{
			string _text = _game.steps[i].text;
			if (_text.Contains("Dice is rolling") || _text.Contains("AI is rolling"))
				_player = _text.Contains("Dice is rolling");
			else if (_text.Contains("You got") || _text.Contains("nice") || _text.Contains("AI got") || _text.Contains("Oops"))
				_rolls.Add((_player, int.Parse(new string(_text.Where(char.IsDigit).ToArray())), _text.Contains("Oops"), i));
		}
		return _rolls;
	}

	[Fact]
	public void aRollMovesThePieceByTheDieAndTheComputerAnswers()
	{
		// Both pieces start on the first cell, where they are set apart on the board.
		Game.open(1, true);
		Assert.Equal(0.1f, GameObject.Find("__player_1").transform.position.y, 3);
		Assert.Equal(0.1f, GameObject.Find("__AI").transform.position.y, 3);
		// On background 1 with seed 1, the first two lines come from the opening prompt and the
		// player's first tap, and the computer gets at least one turn.
		Game _game = Game.play(1, 1);
		Assert.Equal("screenText: First player's turn. Please roll the dice.", _game.steps[0].text);
		Assert.Equal("screenText: Dice is rolling. Please wait...", _game.steps[1].text);
		Assert.Contains(_game.steps, s => s.text.StartsWith("screenText: AI is rolling the dice."));
		// For every roll that is not too big, the roller's cell grows by exactly the die: cell 6
		// and a 3 give 9 on the next step. Any ladder, snake or star move must therefore appear
		// only at a later step.
		foreach (var _roll in rolls(_game).Where(r => !r.tooBig))
		{
			Game.Step _before = _game.steps[_roll.step], _after = _game.steps[_roll.step + 1];
			Assert.Equal((_roll.player ? _before.player : _before.ai) + _roll.die, _roll.player ? _after.player : _after.ai);
		}
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void laddersLiftAndSnakesDropToTheBackgroundsCells(int _background)
	{
		// Fails with "no such game" unless some seed hits both a ladder and a snake on this
		// background.
		Game _game = find(_background, g => has(g, "jackpot") && has(g, "Bite"));
		foreach ((string _text, Dictionary<int, int> _moves) in new[] { ("Hitting the jackpot!", table(ladders[_background])), ("Snake's Bite!", table(snakes[_background])) })
			for (int i = 0; i < _game.steps.Count; i++)
				if (_game.steps[i].text.Contains(_text))
				{
					// The mover is found by which piece stands on a start cell of the table,
					// checking the player first. On background 0, a piece on 6 at the jackpot
					// message must be on 27 at the next step.
					bool _player = _moves.ContainsKey(_game.steps[i].player);
					int _from = _player ? _game.steps[i].player : _game.steps[i].ai;
					Assert.Equal(_moves[_from], _player ? _game.steps[i + 1].player : _game.steps[i + 1].ai);
				}
	}

	[Fact]
	public void aStarMovesThePieceByItsPrizesPointForwardOrBack()
	{
		// Needs a seed that gives both a forward and a backward prize on background 4.
		Game _game = find(4, g => has(g, "block forward") && has(g, "block backward"));
		int[] _stars = stars[4].Split(' ').Select(int.Parse).ToArray();
		for (int i = 0; i < _game.steps.Count; i++)
			if (_game.steps[i].text.Contains("What's Happening"))
			{
				// After the message come, in fixed order, the prize's signed point, the move
				// message and the step with the piece moved. Point -2 from cell 48 prints "Move 2
				// block backward." and lands on 46.
				bool _player = _stars.Contains(_game.steps[i].player);
				int _point = int.Parse(_game.steps[i + 1].text.Substring("starPrizeText: ".Length));
				Assert.Equal("screenText: Move " + Math.Abs(_point) + (_point > 0 ? " block forward." : " block backward."), _game.steps[i + 2].text);
				Assert.Equal((_player ? _game.steps[i].player : _game.steps[i].ai) + _point, _player ? _game.steps[i + 3].player : _game.steps[i + 3].ai);
			}
		// The prize object is printed while it is shown, and by the game's end no copy of it is
		// left.
		Assert.Contains("starPrize(Clone): starPrize", _game.printed);
		Assert.DoesNotContain(Engine.all, o => o.name == "starPrize(Clone)");
	}

	[Fact]
	public void aSixGivesAnotherRollAndAnyOtherRollPassesTheTurn()
	{
		// Requires a six for both sides so both turns are exercised.
		Game _game = find(0, g => rolls(g).Any(r => r.player && r.die == 6 && !r.tooBig) && rolls(g).Any(r => !r.player && r.die == 6 && !r.tooBig));
		var _rolls = rolls(_game);
		// After a six that is not too big, the same side rolls again; after any other roll,
		// including an overshooting six, the other side does.
		for (int i = 0; i + 1 < _rolls.Count; i++)
			Assert.Equal(_rolls[i].die == 6 && !_rolls[i].tooBig ? _rolls[i].player : !_rolls[i].player, _rolls[i + 1].player);
	}

	[Fact]
	public void aRollPastTheLastCellLeavesThePieceAndLosesTheTurn()
	{
		// Needs the player, not only the computer, to overshoot at least once.
		Game _game = find(1, g => rolls(g).Any(r => r.tooBig && r.player));
		var _rolls = rolls(_game);
		foreach (var _roll in _rolls.Where(r => r.tooBig))
		{
			Game.Step _before = _game.steps[_roll.step], _after = _game.steps[_roll.step + 1];
			// Too big means the die exceeds the cells left to 100: from 97, any roll over 3.
			Assert.True(_roll.die > 100 - (_roll.player ? _before.player : _before.ai));
			// Neither piece moves on such a roll.
			Assert.Equal((_before.player, _before.ai), (_after.player, _after.ai));
		}
	}

	[Theory]
	[InlineData(true, "That was awesome!", true, "winGame", 5)]
	[InlineData(true, "Better luck next time", false, "loseGame", 0)]
	[InlineData(false, "First player won", true, "winGame", 5)]
	[InlineData(false, "Second player won", false, "winGame", 5)]
	public void reachingTheLastCellEndsTheGame(bool _single, string _winText, bool _playerWins, string _sound, int _fireworks)
	{
		// Each data row picks, on background 2, a seed whose game ends with the given message in
		// single-player or two-player mode.
		Game _game = find(2, g => g.winText == _winText, _single);
		Game.Step _end = _game.steps.Last();
		Assert.Equal("screenText: Game is Finished", _end.text);
		// The winner, the first piece or the second, ends on cell 100.
		Assert.Equal(100, _playerWins ? _end.player : _end.ai);
		Assert.Contains("sound: " + _sound, _game.printed);
		Assert.Contains("winPlane: at (0.00, 2.00, 0.00)", _game.printed);
		// Five fireworks are alive three seconds after a win, and none after a single-player loss;
		// six seconds later all of them are gone.
		Assert.Equal(_fireworks, _game.fireworksSoon);
		Assert.Equal(0, _game.fireworksLater);
	}

	[Fact]
	public void theSecondPlayerRollsWithTheSecondDie()
	{
		Game.open(1, false);
		UnityEngine.Random.InitState(1);
		// Taps the first die, waiting eight seconds each time, until a result passes the turn to
		// the second player; gives up after ten taps.
		for (int i = 0; i < 10 && !Play.tap("Dice", 8).Contains("Second player's turn"); i++)
		{
		}
		GameObject _first = GameObject.Find("__player_1"), _second = GameObject.Find("__AI");
		int _firstCell = Program.cellOf(_first);
		// During the second player's turn, the first die starts no roll and the first piece stays
		// where it was.
		Assert.DoesNotContain("Dice is rolling", Play.tap("Dice", 2));
		Assert.Equal(_firstCell, Program.cellOf(_first));
		// The second die starts rolling at once, and its result comes within six seconds, moving
		// the second piece off cell 1.
		Assert.Contains("screenText: Dice is rolling. Please wait...\n", Play.tap("Dice_2", 0.1f));
		Assert.Contains("screenText: Second player got ", Play.wait(6));
		Assert.True(Program.cellOf(_second) > 1);
		Assert.Equal(_firstCell, Program.cellOf(_first));
	}

	[Fact]
	public void manualMovementMovesOneCellATap()
	{
		int _die = 0;
		// Reopens the game in manual mode with the next seed until the die shows at least 3. The
		// face is read from the digits in the die's material name.
		for (int _seed = 1; _die < 3; _seed++)
		{
			Game.open(0, true, 1);
			UnityEngine.Random.InitState(_seed);
			Play.tap("Dice", 3);
			_die = int.Parse(new string(GameObject.Find("Dice").GetComponent<Renderer>().material.name.Where(char.IsDigit).ToArray()));
		}
		GameObject _player = GameObject.Find("__player_1");
		Assert.Equal(1, Program.cellOf(_player));
		// In manual mode each tap on empty space moves the piece one cell, so after k taps it
		// stands on 1 + k. The taps stop one short of the die.
		for (int _step = 1; _step < _die; _step++)
		{
			Play.tap(null, 1);
			Assert.Equal(1 + _step, Program.cellOf(_player));
		}
	}

	/// <summary>
	/// Sends the input by name, a HUD button or the escape key, and returns what the next second
	/// prints.
	/// </summary>
	static string toggle(string _how)
	{
		Program.input(_how);
		return Play.wait(1);
	}

	[Theory]
	[InlineData("_pauseHUD")]
	[InlineData("esc")]
	public void pausingFreezesTheGameUntilResumed(string _toggle)
	{
		Game.open(1, true);
		toggle(_toggle);
		// Pausing stops time and shows the pause plane, and a die tapped while paused prints no
		// result.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("pausePlane"));
		Assert.DoesNotContain("You got", Play.tap("Dice", 5));
		// Toggling again restores time and hides the plane, and within four seconds the roll
		// tapped during the pause shows its result.
		string _printed = toggle(_toggle) + Play.wait(4);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pausePlane"));
		Assert.Contains("pausePlane: hidden", _printed);
		Assert.Matches("screenText: (You got|Wow)", _printed);
	}

	[Fact]
	public void theSoundButtonFlipsAndSavesTheSetting()
	{
		Game.open(1, true);
		// Turning sound off saves 0 and pauses the listener, so the die rolls silently; a second
		// tap undoes all three.
		Assert.Contains("_sound: sound_off", Play.tap("_sound", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled"));
		Assert.True(AudioListener.pause);
		Assert.DoesNotContain("sound: diceRoll", Play.tap("Dice", 1));
		Assert.Contains("_sound: sound_on", Play.tap("_sound", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("soundEnabled"));
		Assert.False(AudioListener.pause);
	}

	[Theory]
	[InlineData("_replay", "game-c#")]
	[InlineData("winReply", "game-c#")]
	[InlineData("_menu", "_menu-c#")]
	[InlineData("winMenu", "_menu-c#")]
	public void theHudButtonsReloadTheGameOrGoToTheMenu(string _button, string _screen)
	{
		Game.open(1, true);
		// One roll first, so the game is no longer at its start. The replay buttons must reload it
		// with the player back on cell 1, and the menu buttons load the menu.
		Play.tap("Dice", 5);
		Assert.Contains("screen: " + _screen, Play.tap(_button, 1));
		Assert.Equal(_screen, Play.screen);
		if (_screen == "game-c#")
			Assert.Equal(1, Program.cellOf(GameObject.Find("__player_1")));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void theGraphicsSettingShowsTheEffects(int _gfx)
	{
		// With graphics off, the water, seaweed and both electric snakes are missing and a tap on
		// empty space makes no splash. With graphics on, the tap makes one splash, which is gone
		// after 1.5 seconds.
		Game.open(1, true, 0, _gfx);
		Assert.Equal(_gfx == 1, GameObject.Find("waterSurface") != null && GameObject.Find("seaweed") != null);
		Assert.Equal(_gfx == 1, GameObject.Find("electricSnake_1") != null && GameObject.Find("electricSnake_2") != null);
		Play.tap(null, 0.1f);
		Assert.Equal(_gfx, Engine.all.Count(o => o.name == "bubbleSplash(Clone)"));
		Play.wait(1.5f);
		Assert.Equal(0, Engine.all.Count(o => o.name == "bubbleSplash(Clone)"));
	}

	[Fact]
	public void theDecorationsStarsAndTurnCircleAnimate()
	{
		Game.open(1, true);
		Transform _seaweed = GameObject.Find("seaweed").transform, _star = GameObject.Find("star_1").transform;
		Material _water = GameObject.Find("waterSurface").GetComponent<Renderer>().material, _circle = GameObject.Find("GUI_Circle").GetComponent<Renderer>().material;
		var _offsets = new HashSet<Vector2>();
		var _widths = new List<float>();
		var _greys = new List<float>();
		float _angle = _star.eulerAngles.y;
		// Sixty frames of 1/30 second make two seconds of animation.
		for (int i = 0; i < 60; i++)
		{
			Play.wait(1 / 30f);
			_offsets.Add(_water.mainTextureOffset);
			_widths.Add(_seaweed.localScale.x);
			_greys.Add(_circle.color.r);
		}
		// All nine tiles of the water's 3x3 sheet.
		Assert.Equal(9, _offsets.Count);
		// The seaweed widens to 1.6 and later narrows back to 1.
		Assert.Equal(1.6f, _widths.Max());
		Assert.Equal(1, _widths.Skip(_widths.IndexOf(1.6f)).Min());
		// The star turns 120 degrees in those two seconds, which is 60 degrees a second.
		Assert.Equal(120, _star.eulerAngles.y - _angle, 1);
		// The turn circle's grey pulses inside 0.3 to 1, going below 0.5 and above 0.9.
		Assert.True(_greys.Min() < 0.5f && _greys.Max() > 0.9f && _greys.All(g => g >= 0.3f && g <= 1));
	}
}
