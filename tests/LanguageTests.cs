/*
 * Checks that the menu labels take their text from the language table in use and keep the
 * BigBottom font, both in English and after picking the next language in options.
 */
using UnityEngine;
using Xunit;

public class LanguageTests {
	static void assertMenuIn(System.Func<string, string> _table)
	{
		foreach (string _entry in new[] { "LANG_GAME_NAME", "LANG_SINGLE_PLAYER", "LANG_TWO_PLAYER", "LANG_HELP", "LANG_OPTIONS", "LANG_RATE_US" })
		{
			TextMesh _label = GameObject.Find(_entry).GetComponent<TextMesh>();
			Assert.Equal(_table(_entry), _label.text);
			Assert.Equal("BigBottom", _label.font.name);
			Assert.Equal("BigBottom", Program.lookOf(_label.gameObject));
		}
	}

	[Fact]
	public void theLabelsReadTheChosenLanguagesTable()
	{
		Play.start();
		assertMenuIn(stringTable_EN.getTranslated);
		Play.command("Button_5");
		Play.command("BTN_L_next");
		Play.command("OK_Btn");
		// One step forward from English gives KH, and the credits still read KH after the saved
		// settings are reset.
		assertMenuIn(stringTable_KH.getTranslated);
		Play.command("RESET");
		Assert.Contains("LANG_FINAL_BOSS: " + stringTable_KH.getTranslated("LANG_FINAL_BOSS"), Play.command("Button_4"));
	}
}
