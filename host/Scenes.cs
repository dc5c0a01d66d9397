/*
 * Builds each screen of the game in code, in place of the engine's scene files: its objects, the
 * scripts of src/ on them, and their public fields wired to named objects and to blank placeholder
 * textures, materials and clips named for what they show.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	// The game board's 100 cells while the game screen is up, else null.
	public static GameObject[] cells;

	public static void build(string _name)
	{
		cells = null;
		switch (_name)
		{
		case "_logo-c#":
			logo();
			break;
		case "_menu-c#":
			menu();
			break;
		case "options-c#":
			options();
			break;
		case "help-c#":
			camera();
			labels("LANG_HELP", "LANG_BRIEF_1", "LANG_BRIEF_2", "LANG_MECHANICS", "LANG_SNAKE_BLOCK", "LANG_SNAKE_DESC", "LANG_LADDER", "LANG_LADDER_DESC", "LANG_STAR", "LANG_STAR_DESC");
			break;
		case "credit-c#":
			camera();
			labels("LANG_GAME_NAME", "LANG_FINAL_BOSS");
			break;
		}
	}

	static void logo()
	{
		camera();
		item("logo", 0, 0, 0).AddComponent<logoFader>().logoMaterialArray = new[] { new Material("logo_1"), new Material("logo_2") };
	}

	static void menu()
	{
		camera();
		var _holder = new GameObject("menu");
		_holder.AddComponent<AudioSource>();
		float[] _finalX = { 0, 0, -1.5f, 0, 1.5f };
		float[] _z = { 1, -0.3f, -2, -2, -2 };
		GameObject[] _buttons = Enumerable.Range(0, 5).Select(i => item("Button_" + (i + 1), _finalX[i], 1, _z[i])).ToArray();
		var _manager = _holder.AddComponent<menuManager>();
		_manager.menuButtons = _buttons;
		_manager.finalPositionX = _finalX;
		_manager.logos = new[] { item("title", 0, 1, 4.1f), item("subtitle", 0, 1, -5) };
		var _menu = _holder.AddComponent<Menu>();
		placeholders(_menu);
		_menu.startBtn = _buttons[0];
		_menu.start2Btn = _buttons[1];
		_menu.helpBtn = _buttons[2];
		_menu.aboutBtn = _buttons[3];
		_menu.optionsBtn = _buttons[4];
		foreach (GameObject _button in _buttons.Concat(new[] { item("Button_BG_1P", 0, 0.9f, 1), item("Button_BG_2P", 0, 0.9f, -0.3f), item("RESET", 2, 1, 5) }))
			_button.AddComponent<fixButtonPositionOnAllResolutions>();
		labels("LANG_GAME_NAME", "LANG_SINGLE_PLAYER", "LANG_TWO_PLAYER", "LANG_HELP", "LANG_OPTIONS", "LANG_RATE_US");
		item("octopus", 2.5f, 0.5f, -4).AddComponent<oktapusMover>();
	}

	static void options()
	{
		camera();
		var _holder = new GameObject("options");
		_holder.AddComponent<AudioSource>();
		var _options = _holder.AddComponent<optionsManager>();
		placeholders(_options);
		_options.soundBTN = item("BTN_sound", 1.5f, 1, 3);
		_options.soundBtnTextures = textures("sound_off", "sound_on");
		_options.gfxBTN = item("BTN_gfx", 1.5f, 1, 2);
		_options.gfxBtnTextures = textures("gfx_off", "gfx_on");
		_options.autoBTN = item("BTN_movementAuto", 0, 1, 1);
		_options.manualBTN = item("BTN_movementManual", 1.5f, 1, 1);
		_options.movementCheckTextures = textures("unchecked", "checked");
		_options.bgPrevBTN = item("BTN_prev", -1.5f, 1, -0.5f);
		_options.bgNextBTN = item("BTN_next", 1.5f, 1, -0.5f);
		_options.bgPreviewPlane = item("bgPreview", 0, 1, -0.5f);
		_options.bgTextures = backgrounds();
		_options.langPrevBTN = item("BTN_L_prev", -1.5f, 1, -2.5f);
		_options.langNextBTN = item("BTN_L_next", 1.5f, 1, -2.5f);
		_options.langPreviewPlane = item("langPreview", 0, 1, -2.5f);
		_options.langTextures = textures("lang_EN", "lang_KH");
		item("OK_Btn", 0, 1, -4);
		labels("LANG_OPTIONS", "LANG_SOUND", "LANG_VISUAL_EFFECT", "LANG_MOVEMENT", "LANG_AUTOMATIC", "LANG_MANUAL", "LANG_BACKGROUND", "LANG_LANGUAGE", "LANG_DONE");
	}

	// The five boards' backgrounds, shown on the options screen and in the game.
	static Texture2D[] backgrounds()
	{
		return textures("bg0", "bg1", "bg2", "bg3", "bg4");
	}

	static void camera()
	{
		var _camera = new GameObject("Main Camera");
		_camera.transform.position = new Vector3(0, 10, 0);
		_camera.AddComponent<Camera>();
		_camera.AddComponent<AudioSource>();
	}

	// A LanguageManager and a 3D text for each language entry, named after it.
	static void labels(params string[] _entries)
	{
		new GameObject("LanguageManager").AddComponent<LanguageManager>();
		for (int i = 0; i < _entries.Length; i++)
		{
			GameObject _label = item(_entries[i], 0, 1, 5 - i);
			_label.AddComponent<TextMesh>();
			var _language = _label.AddComponent<changeLanguage>();
			_language.is3dText = true;
			_language.langEntry = _entries[i];
		}
	}

	// An object with a renderer and a material of its own, both named after it.
	static GameObject item(string _name, float _x, float _y, float _z, Transform _parent = null)
	{
		var _item = new GameObject(_name);
		_item.transform.parent = _parent;
		_item.transform.localPosition = new Vector3(_x, _y, _z);
		_item.AddComponent<MeshRenderer>().material = new Material(_name);
		return _item;
	}

	static Texture2D[] textures(params string[] _names)
	{
		return _names.Select(n => new Texture2D(1, 1) { name = n }).ToArray();
	}

	// Each public texture and clip field left empty gets a blank one named after the field.
	static void placeholders(MonoBehaviour _script)
	{
		foreach (FieldInfo _field in _script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (_field.FieldType == typeof(Texture2D))
				_field.SetValue(_script, textures(_field.Name)[0]);
			else if (_field.FieldType == typeof(AudioClip))
				_field.SetValue(_script, new AudioClip(_field.Name));
	}
}
