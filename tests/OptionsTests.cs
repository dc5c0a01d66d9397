/*
 * Checks the options screen. It must open showing the saved sound, graphics, background, movement
 * and language settings. Each switch flips, saves and changes its look, and the background cycles
 * through five values. The movement boxes act as a pair, and OK returns to the menu after its
 * sound. Looks are read through Program.lookOf and settings straight from PlayerPrefs. The help
 * and credits screens are checked here for the English texts they print.
 */
using UnityEngine;
using Xunit;

public class OptionsTests {
	static string look(string _name)
	{
		// The name of what the object currently shows, such as "sound_on" or "bg3".
		return Program.lookOf(GameObject.Find(_name));
	}

	// The saved setting as text: the language is kept as a string, the others as numbers.
	static string saved(string _key)
	{
		return _key == "GAME_LANGUAGE" ? PlayerPrefs.GetString(_key) : PlayerPrefs.GetInt(_key).ToString();
	}

	static void openOptions()
	{
		Play.start();
		Play.tap("Button_5", 1);
		// Fails here if the options screen did not load, instead of later on a missing button.
		Assert.Equal("options-c#", Play.screen);
	}

	[Theory]
	[InlineData(1, 1, 1, 0, "EN", "sound_on", "gfx_on", "bg1", "checked", "unchecked", "lang_EN")]
	[InlineData(0, 0, 3, 1, "KH", "sound_off", "gfx_off", "bg3", "unchecked", "checked", "lang_KH")]
	public void theScreenOpensShowingTheSavedSettings(int _sound, int _gfx, int _bg, int _manual, string _language,
		string _soundLook, string _gfxLook, string _bgLook, string _autoLook, string _manualLook, string _languageLook)
	{
		Play.start();
		PlayerPrefs.SetInt("soundEnabled", _sound);
		PlayerPrefs.SetInt("gfxEnabled", _gfx);
		PlayerPrefs.SetInt("bgIndex", _bg);
		PlayerPrefs.SetInt("manualMove", _manual);
		PlayerPrefs.SetString("GAME_LANGUAGE", _language);
		// Settings are written after start but before options opens, so the screen must read them
		// on opening. The sound flag also sets the listener volume to 1 or 0.
		Play.tap("Button_5", 1);
		Assert.Equal(_soundLook, look("BTN_sound"));
		Assert.Equal(_gfxLook, look("BTN_gfx"));
		Assert.Equal(_bgLook, look("bgPreview"));
		Assert.Equal(_autoLook, look("BTN_movementAuto"));
		Assert.Equal(_manualLook, look("BTN_movementManual"));
		Assert.Equal(_languageLook, look("langPreview"));
		Assert.Equal(_sound, AudioListener.volume);
	}

	[Theory]
	[InlineData("BTN_sound", "BTN_sound", "soundEnabled", "sound_off", "0", "sound_on", "1")]
	[InlineData("BTN_gfx", "BTN_gfx", "gfxEnabled", "gfx_off", "0", "gfx_on", "1")]
	[InlineData("BTN_L_next", "langPreview", "GAME_LANGUAGE", "lang_KH", "KH", "lang_EN", "EN")]
	[InlineData("BTN_L_prev", "langPreview", "GAME_LANGUAGE", "lang_KH", "KH", "lang_EN", "EN")]
	public void eachSwitchFlipsSavesAndSwapsItsLook(string _button, string _shows, string _key, string _look, string _saved, string _backLook, string _back)
	{
		openOptions();
		// Each tap plays the tap sound, and a second tap restores the first value. Both next and
		// previous take the language from EN to KH and back, as for a two-value switch.
		string _printed = Play.tap(_button, 1);
		Assert.Contains("sound: tapSfx", _printed);
		Assert.Equal(_look, look(_shows));
		Assert.Equal(_saved, saved(_key));
		Play.tap(_button, 1);
		Assert.Equal(_backLook, look(_shows));
		Assert.Equal(_back, saved(_key));
	}

	[Fact]
	public void theBackgroundStepsForwardThroughAllFiveAndBack()
	{
		openOptions();
		// Starting from the default background 1, next wraps after 4 to 0 and returns to 1;
		// previous wraps from 0 to 4.
		foreach (int _index in new[] { 2, 3, 4, 0, 1 })
		{
			Play.tap("BTN_next", 1);
			Assert.Equal("bg" + _index, look("bgPreview"));
			Assert.Equal(_index, PlayerPrefs.GetInt("bgIndex"));
		}
		foreach (int _index in new[] { 0, 4, 3, 2, 1 })
		{
			Play.tap("BTN_prev", 1);
			Assert.Equal("bg" + _index, look("bgPreview"));
			Assert.Equal(_index, PlayerPrefs.GetInt("bgIndex"));
		}
	}

	[Fact]
	public void theMovementBoxesCheckOneAndSaveIt()
	{
		openOptions();
		Play.tap("BTN_movementManual", 1);
		// Checking one box unchecks the other; manual saves 1 and auto saves 0.
		Assert.Equal(("checked", "unchecked", 1), (look("BTN_movementManual"), look("BTN_movementAuto"), PlayerPrefs.GetInt("manualMove")));
		Play.tap("BTN_movementAuto", 1);
		Assert.Equal(("unchecked", "checked", 0), (look("BTN_movementManual"), look("BTN_movementAuto"), PlayerPrefs.GetInt("manualMove")));
	}

	[Fact]
	public void okGoesBackToTheMenuAfterItsSound()
	{
		openOptions();
		// 0.15 seconds after the tap the sound has played but options still shows; 0.2 seconds
		// more and the menu is loaded.
		string _printed = Play.tap("OK_Btn", 0.15f);
		Assert.Contains("sound: tapOkSfx", _printed);
		Assert.Equal("options-c#", Play.screen);
		Program.run(0.2f);
		Assert.Equal("_menu-c#", Play.screen);
	}

	[Theory]
	[InlineData("Button_3", "LANG_HELP", "LANG_BRIEF_1", "LANG_BRIEF_2", "LANG_MECHANICS", "LANG_SNAKE_BLOCK", "LANG_SNAKE_DESC", "LANG_LADDER", "LANG_LADDER_DESC", "LANG_STAR", "LANG_STAR_DESC")]
	[InlineData("Button_4", "LANG_GAME_NAME", "LANG_FINAL_BOSS")]
	public void theHelpAndCreditsScreensShowTheirTexts(string _button, params string[] _entries)
	{
		Play.start();
		// Each entry must be printed as its key, a colon and the English text, ending its line.
		string _printed = Play.command(_button);
		foreach (string _entry in _entries)
			Assert.Contains(_entry + ": " + stringTable_EN.getTranslated(_entry) + "\n", _printed);
	}
}
