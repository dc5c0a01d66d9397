/*
 * Checks startup and the menu: the logo sequence, the defaults stored on first start, the screen
 * each button loads and the singleMode it saves. It also covers reset, quitting on escape, the
 * octopus animation, and where buttons sit for a given screen size.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests {
	[Fact]
	public void theLogosShowThenLoadTheMenu()
	{
		string _printed = Play.start();
		Assert.Contains("screen: _logo-c#\nlogo: logo_1\nlogo: logo_2\nscreen: _menu-c#\n", _printed);
		Assert.Equal("_menu-c#", Play.screen);
	}

	[Fact]
	public void theFirstStartStoresTheDefaultsAndLaterStartsKeepTheSaved()
	{
		Play.start();
		Assert.Equal(1, PlayerPrefs.GetInt("soundEnabled"));
		Assert.Equal(1, PlayerPrefs.GetInt("gfxEnabled"));
		Assert.Equal(1, PlayerPrefs.GetInt("bgIndex"));
		// Read with a default of -1, so a missing key cannot pass as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("manualMove", -1));
		Assert.Equal("EN", PlayerPrefs.GetString("GAME_LANGUAGE"));
		PlayerPrefs.SetInt("bgIndex", 3);
		// Reloading the menu runs its start again, which must keep the saved background instead of
		// the default.
		SceneManager.LoadScene("_menu-c#");
		Program.run(1);
		Assert.Equal(3, PlayerPrefs.GetInt("bgIndex"));
	}

	[Theory]
	[InlineData("Button_1", "game-c#", 1)]
	[InlineData("Button_BG_1P", "game-c#", 1)]
	[InlineData("Button_2", "game-c#", 0)]
	[InlineData("Button_BG_2P", "game-c#", 0)]
	[InlineData("Button_3", "help-c#", 1)]
	[InlineData("Button_4", "credit-c#", 1)]
	[InlineData("Button_5", "options-c#", 1)]
	public void eachButtonLoadsItsScreen(string _button, string _screen, int _singleMode)
	{
		Play.start();
		string _printed = Play.tap(_button, 1);
		Assert.Contains("sound: menuClickSfx", _printed);
		Assert.Equal(_screen, Play.screen);
		// Single-player buttons save 1 and two-player buttons save 0; the other screens leave the
		// startup value of 1.
		Assert.Equal(_singleMode, PlayerPrefs.GetInt("singleMode"));
	}

	[Fact]
	public void resetClearsTheSavedSettings()
	{
		Play.start();
		Play.command("RESET");
		// Reset removes the InitOK key and leaves the menu showing.
		Assert.False(PlayerPrefs.HasKey("InitOK"));
		Assert.Equal("_menu-c#", Play.screen);
		// Frames with no tap clear nothing more.
		PlayerPrefs.SetInt("bgIndex", 3);
		Play.wait(1);
		Assert.Equal(3, PlayerPrefs.GetInt("bgIndex"));
	}

	[Fact]
	public void escapeOnTheMenuQuits()
	{
		Play.start();
		Assert.False(Engine.quitting);
		Play.command("esc");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void theOctopusGoesOutAndBack()
	{
		Play.start();
		Transform _octopus = GameObject.Find("octopus").transform;
		float _far = _octopus.position.z, _near = _octopus.position.z;
		// 150 frames of 1/30 second give five seconds, enough to see both ends of the path: z from
		// -4 out to -1.5.
		for (int i = 0; i < 150; i++)
		{
			Program.run(1 / 30f);
			_far = System.Math.Max(_far, _octopus.position.z);
			_near = System.Math.Min(_near, _octopus.position.z);
		}
		Assert.Equal(-4 + 2.5f, _far, 3);
		Assert.Equal(-4, _near, 3);
	}

	[Theory]
	[InlineData(480, 800, 2)]
	[InlineData(1080, 1920, 2.367f)]
	[InlineData(768, 1200, 1.635f)]
	public void theButtonsMoveToFitTheScreen(int _width, int _height, float _x)
	{
		Play.start(_width, _height);
		// The RESET button's x follows the screen size: 2 at 480 by 800, 2.367 at 1080 by 1920 and
		// 1.635 at 768 by 1200, checked to two places.
		Assert.Equal(_x, GameObject.Find("RESET").transform.position.x, 2);
	}
}
