/*
 * Builds each screen of the game in code, in place of the engine's scene files: its objects, the
 * scripts of src/ on them, and their public fields wired to named objects and to blank placeholder
 * textures, materials and clips named for what they show.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds one screen at a time; Engine.load calls this through Program's buildScene, then removes
/// the old screen's objects.
/// </summary>
public static class Scenes {
	// The game board's 100 cells while the game screen is up, else null.
	public static GameObject[] cells;

	public static void build(string _name)
	{
		// Cleared first so that Program's isPiece and cellOf treat every screen but the game as
		// having no board, and game() sets it again. A name that matches no case builds nothing,
		// and because Engine.load removes the old objects after this returns, that screen is left
		// empty.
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
		case "game-c#":
			game();
			break;
		}
	}

	static void logo()
	{
		camera();
		// The logo keeps its own material, named logo. logoFader gets two more, logo_1 and logo_2.
		// lookOf prints a material's name when it has no texture, so these names are what the host
		// prints while either one is on a renderer.
		item("logo", 0, 0, 0).AddComponent<logoFader>().logoMaterialArray = new[] { new Material("logo_1"), new Material("logo_2") };
	}

	static void menu()
	{
		camera();
		var _holder = new GameObject("menu");
		_holder.AddComponent<AudioSource>();
		// The two arrays pair up by index with Button_1 to Button_5. Button_1 stands at (0, 1, 1)
		// and Button_2 at (0, 1, -0.3). The last three sit in a row at x -1.5, 0 and 1.5, all at z
		// -2. The same x array goes to menuManager as finalPositionX.
		float[] _finalX = { 0, 0, -1.5f, 0, 1.5f };
		float[] _z = { 1, -0.3f, -2, -2, -2 };
		GameObject[] _buttons = Enumerable.Range(0, 5).Select(i => item("Button_" + (i + 1), _finalX[i], 1, _z[i])).ToArray();
		var _manager = _holder.AddComponent<menuManager>();
		_manager.menuButtons = _buttons;
		_manager.finalPositionX = _finalX;
		_manager.logos = new[] { item("title", 0, 1, 4.1f), item("subtitle", 0, 1, -5) };
		var _menu = _holder.AddComponent<Menu>();
		// This runs before the button fields are set. It only touches fields typed Texture2D or
		// AudioClip, so the GameObject fields assigned below are unaffected by the order.
		placeholders(_menu);
		_menu.startBtn = _buttons[0];
		_menu.start2Btn = _buttons[1];
		_menu.helpBtn = _buttons[2];
		_menu.aboutBtn = _buttons[3];
		_menu.optionsBtn = _buttons[4];
		// The five buttons, the two button backgrounds and RESET all get
		// fixButtonPositionOnAllResolutions. The three extra items are made only here, and no
		// field refers to them.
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
		// In each pair, index 0 is the first name, here off and then on. The HUD in game() lists
		// its sound pair the other way round, with sound_on at index 0.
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
		// OK_Btn has no script, and no field points at it. It exists only as a named, shown
		// object.
		item("OK_Btn", 0, 1, -4);
		labels("LANG_OPTIONS", "LANG_SOUND", "LANG_VISUAL_EFFECT", "LANG_MOVEMENT", "LANG_AUTOMATIC", "LANG_MANUAL", "LANG_BACKGROUND", "LANG_LANGUAGE", "LANG_DONE");
	}

	static void game()
	{
		// The camera's AudioSource gets a placeholder clip named music. When that clip is played
		// where it can be heard, AudioSource.Play reports it to the host under that name.
		camera().GetComponent<AudioSource>().clip = new AudioClip("music");
		new GameObject("LanguageManager").AddComponent<LanguageManager>();
		var _holder = new GameObject("game");
		_holder.AddComponent<AudioSource>();
		var _game = _holder.AddComponent<GlobalGameManager>();
		placeholders(_game);
		// Cell n: row (n-1)/10, its columns left to right on even rows and back on odd ones.
		cells = Enumerable.Range(0, 100).Select(i => item("cell_" + (i + 1), -3.16f + 0.71f * (i / 10 % 2 == 0 ? i % 10 : 9 - i % 10), 0, -2.71f + 0.908f * (i / 10))).ToArray();
		// By the formula above, cell 1 is at (-3.16, 0, -2.71) and cell 10 at x 3.23 on the same
		// row. Cell 11 is back at x 3.23 with z -1.80, and cell 100 is at (-3.16, 0, 5.46). The
		// cells' renderers are disabled, so they start hidden and the host does not print them as
		// they appear.
		foreach (GameObject _cell in cells)
			_cell.GetComponent<Renderer>().enabled = false;
		_game.dummyPositions = cells;
		// The pieces stand on the board.
		_game.player_1 = item("__player_1", -3.16f, 0.1f, -2.71f);
		_game.AI = item("__AI", -3.16f, 0.1f, -2.71f);
		_game.AITextures = textures("player_2", "computer");
		_game.dice = item("Dice", 2.5f, 0.5f, -4.2f);
		_game.dice_2 = item("Dice_2", -2.5f, 0.5f, -4.2f);
		// Material dice_n sits at index n - 1.
		_game.diceMats = Enumerable.Range(1, 6).Select(n => new Material("dice_" + n)).ToArray();
		_game.screenTextObject = item("screenText", 0, 1, -3.6f);
		_game.screenTextObject.AddComponent<TextMesh>();
		_game.GUI_P1 = item("GUI_P1", 0, 1, -4.6f);
		_game.GUI_AI = item("GUI_AI", -2.6f, 1, -4.6f);
		_game.GUI_Circle = item("GUI_Circle", 0, 1, -4.6f);
		_game.GUI_Circle.AddComponent<selectionCircle>();
		_game.backgroundPlane = item("background", 0, -0.1f, 1.4f);
		_game.backgroundTexture = backgrounds();
		_game.slideTrailRenderer = item("slideTrail", 0, 1, 0);
		// Placed by the chosen background; the others stay off the board.
		_game.ladderGO = Enumerable.Range(1, 5).Select(n => item("ladder_" + n, 10, 0, 0)).ToArray();
		_game.snakeGO = Enumerable.Range(1, 7).Select(n => item("snake_" + n, 10, 0, 0)).ToArray();
		_game.starGO = Enumerable.Range(1, 9).Select(n => item("star_" + n, 10, 0, 0)).ToArray();
		foreach (GameObject _star in _game.starGO)
			_star.AddComponent<starRotator>();
		_game.heartIcon = item("heart", 2.6f, 0.1f, 6);
		_game.snakeWithElectricity = new[] { item("electricSnake_1", -2.2f, 0.1f, 5.4f), item("electricSnake_2", 2.2f, 0.1f, -2.2f) };
		// These snakes are made inactive, so Engine.frame skips their scripts and GameObject.Find
		// cannot return them.
		foreach (GameObject _snake in _game.snakeWithElectricity)
			_snake.SetActive(false);
		_game.winPlane = item("winPlane", 10, 2, 0);
		// Children take positions relative to winPlane. winPlaneText stands at (10, 2.1, 0.5), and
		// winReply and winMenu at x 9 and 11. All three count as hidden whenever winPlane is
		// inactive.
		_game.winPlaneText = item("winPlaneText", 0, 0.1f, 0.5f, _game.winPlane.transform);
		_game.winPlaneText.AddComponent<TextMesh>();
		item("winReply", -1, 0.1f, -1, _game.winPlane.transform);
		item("winMenu", 1, 0.1f, -1, _game.winPlane.transform);
		// Components added after prefab() still belong to the object, so Instantiate copies them
		// along with it.
		GameObject _fireWorks = prefab("fireWorks");
		_fireWorks.AddComponent<particleSelfDestroy>();
		_game.fireWorks = new[] { _fireWorks };
		_game.starPrizeObject = prefab("starPrize");
		GameObject _prizeText = item("starPrizeText", 0, 0.1f, 0, _game.starPrizeObject.transform);
		_prizeText.AddComponent<TextMesh>();
		// child3DText points at the child. Instantiate remaps such references, so each copy's
		// starPrize points at its own copy of the text.
		_game.starPrizeObject.AddComponent<starPrize>().child3DText = _prizeText;
		_game.bubbleSplash = prefab("bubbleSplash");
		_game.bubbleSplash.AddComponent<selfDestroy>();

		var _hud = new GameObject("HUD").AddComponent<hudManagaer>();
		_hud.soundButton = item("_sound", 2.6f, 1, 6.5f);
		_hud.soundBtnTextures = textures("sound_on", "sound_off");
		_hud.pausePlane = item("pausePlane", 0, 2, 0);
		// pauseHolder has no renderer, so the host never reports it. Its children _replay and
		// _menu end up at y 3, with z 1 and -1.
		_hud.pauseHolder = new GameObject("pauseHolder");
		_hud.pauseHolder.transform.localPosition = new Vector3(0, 3, 0);
		item("_replay", 0, 0, 1, _hud.pauseHolder.transform);
		item("_menu", 0, 0, -1, _hud.pauseHolder.transform);
		item("_pauseHUD", -2.6f, 1, 6.5f);

		var _gfx = new GameObject("GFX").AddComponent<gfxActivator>();
		// This is the same array object as snakeWithElectricity, not a copy.
		_gfx.mustBeActiveObjects = _game.snakeWithElectricity;
		GameObject _water = item("waterSurface", 0, -0.05f, 1.4f);
		_water.AddComponent<AnimatedTextureUV>();
		GameObject _seaweed = item("seaweed", 3, 0, 3);
		_seaweed.AddComponent<scaleAnimator>();
		_gfx.mustBeDeactiveObjects = new[] { _water, _seaweed };
	}

	// An object kept out of the frames until it is instantiated.
	static GameObject prefab(string _name)
	{
		// item() adds the object to the engine's object list, and Engine.prefab takes it back out.
		// It then gets no frames and is not listed by the host.
		GameObject _prefab = item(_name, 0, 0, 0);
		Engine.prefab(_prefab);
		return _prefab;
	}

	// The five boards' backgrounds, shown on the options screen and in the game.
	static Texture2D[] backgrounds()
	{
		// Each call makes new textures, so options and game hold separate objects that share the
		// same names.
		return textures("bg0", "bg1", "bg2", "bg3", "bg4");
	}

	static GameObject camera()
	{
		var _camera = new GameObject("Main Camera");
		// Every screen's build starts here. The camera sits 10 above the board and carries an
		// AudioSource, which game() gives a clip.
		_camera.transform.position = new Vector3(0, 10, 0);
		_camera.AddComponent<Camera>();
		_camera.AddComponent<AudioSource>();
		return _camera;
	}

	// A LanguageManager and a 3D text for each language entry, named after it.
	static void labels(params string[] _entries)
	{
		// Each call adds its own LanguageManager. game() makes one as well, without any labels.
		new GameObject("LanguageManager").AddComponent<LanguageManager>();
		for (int i = 0; i < _entries.Length; i++)
		{
			// Labels step down the z axis from 5. For example, help's ten labels run from z 5 to
			// -4, and credit's two stand at 5 and 4.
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
		// The parent is set before localPosition, so the given coordinates are relative to the
		// parent when there is one.
		_item.transform.parent = _parent;
		_item.transform.localPosition = new Vector3(_x, _y, _z);
		// Each object gets a fresh material with its own name, so lookOf reports that name until a
		// texture or another material is put on its renderer.
		_item.AddComponent<MeshRenderer>().material = new Material(_name);
		return _item;
	}

	static Texture2D[] textures(params string[] _names)
	{
		// Each texture is 1 by 1, and only its name matters: lookOf prints the name of a
		// material's texture.
		return _names.Select(n => new Texture2D(1, 1) { name = n }).ToArray();
	}

	// Each public texture and clip field left empty gets a blank one named after the field.
	static void placeholders(MonoBehaviour _script)
	{
		// Field types must match exactly, and each match is overwritten whatever it already holds.
		// Array fields such as Texture2D[] do not match, and those are filled by hand after this
		// call.
		foreach (FieldInfo _field in _script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (_field.FieldType == typeof(Texture2D))
				_field.SetValue(_script, textures(_field.Name)[0]);
			else if (_field.FieldType == typeof(AudioClip))
				_field.SetValue(_script, new AudioClip(_field.Name));
	}
}
