// The scenes, built as their scene files would be: each builder creates the objects and sets their
// public fields as the inspector would. The art is blank: sprites and clips only carry names.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The map text is read once in Start and given both to the default map and to every stage slot
	/// in Play.
	/// </summary>
	static TextAsset s_map;

	/// <summary>
	/// Registers the four scenes and the game's leaderboard, then loads 01.Boot.
	/// </summary>
	public static void Start()
	{
		// The file is Maps/default.txt beside the executable. If it is missing, this throws before
		// any scene is registered.
		s_map = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Maps", "default.txt")));
		// The board is registered before any scene is built, so later lookups by name find it. A
		// second call with the same name adds nothing.
		GooglePlayManager.AddLeaderBoard(GameConsts.LEADERBOARD_ID, GameConsts.LEADERBOARD_NAME);
		UnityPlayer.RegisterScene("01.Boot", Boot);
		UnityPlayer.RegisterScene("02.Title", Title);
		UnityPlayer.RegisterScene("03.Stage", Stage);
		UnityPlayer.RegisterScene("04.Play", Play);
		UnityPlayer.LoadFirstScene("01.Boot");
	}

	static GameObject Obj(string _name, float _x, float _y, float _z = 0, GameObject _parent = null)
	{
		GameObject obj = new GameObject(_name);
		// Parenting comes before the position is set, and the position setter works in world
		// space. So _x, _y and _z are world coordinates even for children: an object placed at x
		// 100 under a parent at x 40 ends with local x 60.
		if (_parent != null)
			obj.transform.parent = _parent.transform;
		obj.transform.position = new Vector3(_x, _y, _z);
		return obj;
	}

	static tk2dSprite Sprite(string _name, string _sprite, float _x, float _y, float _z = 0, GameObject _parent = null)
	{
		tk2dSprite sprite = Obj(_name, _x, _y, _z, _parent).AddComponent<tk2dSprite>();
		sprite.SetSprite(_sprite);
		return sprite;
	}

	static GameObject Box(GameObject _obj, string _tag, float _width, float _height)
	{
		_obj.tag = _tag;
		// The tag tells game code what kind of object was hit. The collider is _width by _height
		// with a depth of 1.
		_obj.AddComponent<BoxCollider>().size = new Vector3(_width, _height, 1);
		return _obj;
	}

	static T Button<T>(string _name, string _sprite, float _x, float _y, float _z, float _width, float _height, GameObject _parent = null) where T : Component
	{
		return Box(Sprite(_name, _sprite, _x, _y, _z, _parent).gameObject, "Button", _width, _height).AddComponent<T>();
	}

	/// <summary>
	/// Digit sprites from the highest place down, 40 apart, left to right, children of the owner; each
	/// goes into the owner's public field for its place (num_100 into m_num100Sprite), as the inspector would.
	/// </summary>
	static void Digits(Component _owner, int _count, float _x, float _y, float _z)
	{
		for (int i = 0; i < _count; i++)
		{
			// Places run from the highest down. For _count 3, i = 0, 1, 2 give 100, 10 and 1, so
			// the sprites are num_100, num_10 and num_1 at _x, _x + 40 and _x + 80.
			string place = ((int)Math.Pow(10, _count - 1 - i)).ToString();
			tk2dSprite digit = Sprite("num_" + place, "number_0", _x + 40 * i, _y, _z, _owner.gameObject);
			// GetField without binding flags finds only public instance fields. When the owner has
			// no field for a place, the sprite is still made but stays unassigned.
			FieldInfo field = _owner.GetType().GetField("m_num" + place + "Sprite");
			if (field != null)
				field.SetValue(_owner, digit);
		}
	}

	static AudioClip Clip(string _name)
	{
		// 4410 samples at 44100 per second make a mono clip 0.1 seconds long. Only its name
		// reaches the output.
		return AudioClip.Create(_name, 4410, 1, 44100, false);
	}

	static void Common()
	{
		GameObject camera = Obj("Main Camera", 0, 0, -10);
		// Camera.main looks for this tag, and the host's look command uses that camera to map
		// objects to screen points.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<ScreenManager>();
		Obj("DataManager", 0, 0).AddComponent<DataManager>();
	}

	static void Boot()
	{
		// Common runs first so the DataManager already exists when SoundManager.Start reads
		// DataManager.instance to decide on the music.
		Common();
		GameObject manager = Obj("Manager", 0, 0);
		manager.AddComponent<Admob>();
		manager.AddComponent<AppManager>();
		SoundManager sound = manager.AddComponent<SoundManager>();
		sound.m_audio = manager.AddComponent<AudioSource>();
		sound.m_buttonTouch = Clip("button_touch");
		sound.m_newRecord = Clip("new_record");
		sound.m_humanDied = Clip("human_died");
		sound.m_zombieDied = Clip("zombie_died");
		sound.m_mainBgm = Clip("main_bgm");
		sound.m_playBgm = Clip("play_bgm");
	}

	static void Title()
	{
		Common();
		Obj("TitleTouchCtrl", 0, 0).AddComponent<TitleTouchCtrl>();
		Sprite("Background", "bg_title", 0, 0, 10);
		Button<ButtonNormalAction>("NormalButton", "button_normal", 0, 0, 0, 400, 120);
		Button<ButtonChallengeAction>("ChallengeButton", "button_challenge", 0, -200, 0, 400, 120);
		Button<ButtonLeaderboardAction>("LeaderboardButton", "button_leaderboard", -150, -400, 0, 120, 120);
		Button<ButtonOptionMusicAction>("MusicButton", "button_sound_on", 150, -400, 0, 120, 120);
	}

	static void Stage()
	{
		Common();
		StageTouchCtrl ctrl = Obj("StageTouchCtrl", 0, 0).AddComponent<StageTouchCtrl>();
		// The second page window is offset by PAGE_GAP along x from the first.
		ctrl.m_pageWindow1Obj = Window("StageButtonWindow_1", 0);
		ctrl.m_pageWindow2Obj = Window("StageButtonWindow_2", GameConsts.PAGE_GAP);
		ctrl.m_backObjs = new GameObject[5];
		for (int i = 0; i < 5; i++)
			ctrl.m_backObjs[i] = Sprite("Background_" + (i + 1), "bg_stage_" + (i + 1), i == 0 ? 0 : GameConsts.PAGE_GAP, 0, 10).gameObject;
		ctrl.m_stageSlide = Obj("StageSlide", 0, -480).AddComponent<StageSlide>();
		ctrl.m_stageSlide.m_slides = new tk2dSprite[GameConsts.MAX_PAGE];
		for (int i = 0; i < GameConsts.MAX_PAGE; i++)
			ctrl.m_stageSlide.m_slides[i] = Sprite("Slide_" + (i + 1), "slide_inactive", -225 + 50 * i, -480, 0, ctrl.m_stageSlide.gameObject);
		Button<ButtonBackAction>("BackButton", "button_back", -280, -560, -1, 100, 100);
	}

	/// <summary>
	/// A page window with its 30 stage buttons, 5 to a row.
	/// </summary>
	static GameObject Window(string _name, float _x)
	{
		GameObject window = Obj(_name, _x, 0);
		StagePageWindow page = window.AddComponent<StagePageWindow>();
		page.m_buttonSelectStageActions = new ButtonSelectStageAction[GameConsts.ONE_PAGE_STAGES];
		for (int i = 0; i < GameConsts.ONE_PAGE_STAGES; i++)
		{
			// There are five columns 120 apart, from _x - 240 to _x + 240, and rows 140 apart
			// going down from y 420. For example i = 7 falls in column 2 of row 1, at x = _x and y
			// = 280.
			float x = _x - 240 + 120 * (i % 5);
			float y = 420 - 140 * (i / 5);
			page.m_buttonSelectStageActions[i] = Button<ButtonSelectStageAction>("StageButton_" + (i + 1), "button_level", x, y, 0, 100, 100, window);
			// The three digits start 40 left of the button, so they sit at x - 40, x and x + 40
			// around its centre, at z -1.
			Digits(page.m_buttonSelectStageActions[i], 3, x - 40, y, -1);
		}
		return window;
	}

	static GameObject Prefab(string _name, string _tag, string _sprite)
	{
		GameObject prefab = Sprite(_name, _sprite, 0, 0).gameObject;
		// The flag is set on the root, so the prefab and everything under it count as outside the
		// scene. Copy does not carry the flag, so clones made by Instantiate are ordinary scene
		// objects.
		prefab.isPrefab = true;
		// A null tag means no collider, as for StartCell. The Cell, End and Wall prefabs get a
		// square collider CELL_SPACING wide.
		return _tag == null ? prefab : Box(prefab, _tag, GameConsts.CELL_SPACING, GameConsts.CELL_SPACING);
	}

	static void Play()
	{
		Common();
		GameObject manager = Obj("PlayManager", 0, 0);
		PlayManager play = manager.AddComponent<PlayManager>();
		PlayTouchCtrl touch = manager.AddComponent<PlayTouchCtrl>();
		touch.m_touchEffact = Sprite("TouchEffect", "touch_effect", 1000, 1000).gameObject.AddComponent<PlayTouchEffact>();
		Sprite("Background", "bg_play", 0, 0, 10).gameObject.AddComponent<PlayBackground>();

		GameObject cell = Prefab("PlayCell", "Cell", "pipe_1");
		cell.AddComponent<PlayCell>();
		GameObject end = Prefab("EndCell", "End", "cell_end");
		end.AddComponent<PlayCellEnd>();
		// HumanAni is a child of the end prefab, and Copy copies children, so every clone of
		// EndCell gets its own animator.
		Obj("HumanAni", 0, 0, 0, end).AddComponent<tk2dSpriteAnimator>();

		GameObject player = Box(Obj("Player", 0, 0, -7), "Player", 10, 10);
		player.AddComponent<tk2dSpriteAnimator>().Play("Human_walk");
		play.m_playerCtrl = player.AddComponent<PlayPlayerCtrl>();

		GameObject map = Obj("StageMap", 0, 0);
		PlayStageMap stageMap = map.AddComponent<PlayStageMap>();
		stageMap.m_playCellObj = player;
		stageMap.m_startCellPrefab = Prefab("StartCell", null, "cell_start");
		stageMap.m_endCellPrefab = end;
		stageMap.m_wallCellPrefab = Prefab("WallCell", "Wall", "cell_wall");
		stageMap.m_defaultMap = s_map;
		stageMap.m_map_textasset = new TextAsset[GameConsts.MAX_STAGE];
		// Each of the MAX_STAGE slots holds the same map text.
		for (int i = 0; i < GameConsts.MAX_STAGE; i++)
			stageMap.m_map_textasset[i] = s_map;
		PlayStageCell stageCell = map.AddComponent<PlayStageCell>();
		stageCell.StageCellPrefab = cell;
		stageCell.StageCells = new GameObject[48];

		PlayTimeText time = Obj("TimeText", 0, 600).AddComponent<PlayTimeText>();
		Digits(time, 3, 150, 600, -1);
		play.m_timeText = time;
		PlayLevelText level = Obj("LevelText", 0, 600).AddComponent<PlayLevelText>();
		Digits(level, 3, -230, 600, -1);

		PlayButtonGateOpenAction gate = Button<PlayButtonGateOpenAction>("GateButton", "button_gate", 280, -570, -5, 120, 100);
		// Only the tk2dSpriteAnimator goes into m_animator. The Animator is added beside it and is
		// kept in no field.
		gate.gameObject.AddComponent<Animator>();
		gate.m_animator = gate.gameObject.AddComponent<tk2dSpriteAnimator>();
		Button<PlayButtonBackAction>("BackButton", "button_back", -280, -570, -5, 100, 100);

		play.m_resultBackObj = Sprite("ResultBack", "result_back", 0, 0, -15).gameObject;
		// The backdrop and the popup are deactivated right after being built, so neither is active
		// when the scene starts.
		play.m_resultBackObj.SetActive(false);
		play.m_resultPopupObj = ResultPopup();
		play.m_resultPopupObj.SetActive(false);
	}

	static GameObject ResultPopup()
	{
		GameObject popup = Sprite("ResultPopup", "popup", 0, 0, -20).gameObject;
		PlayResultPopup result = popup.AddComponent<PlayResultPopup>();
		result.m_homeBtnObj = Button<PlayButtonHomeAction>("HomeButton", "button_home", -180, -250, -21, 120, 120, popup).gameObject;
		result.m_rankBtnObj = Button<PlayButtonRankAction>("RankButton", "button_rank", 0, -250, -21, 120, 120, popup).gameObject;
		result.m_nextBtnObj = Button<PlayButtonNextAction>("NextButton", "button_next", 180, -250, -21, 120, 120, popup).gameObject;
		result.m_retryBtnObj = Button<PlayButtonRetryAction>("RetryButton", "button_retry", 180, -250, -21, 120, 120, popup).gameObject;

		result.m_currentTimeTextObj = Obj("CurrentTimeText", 0, 50, -21, popup);
		Digits(result.m_currentTimeTextObj.AddComponent<PlayCurrentTimeText>(), 3, -40, 50, -22);
		result.m_addTimeObj = Sprite("AddTime", "challenge_bonus_50", 0, -80, -21, popup).gameObject;
		result.m_addTimeObj.AddComponent<PlayAddTime>();

		result.m_bestClearStageObj = Obj("BestClearStageText", 0, 100, -21, popup);
		// Five digits run from num_10000 down to num_1 at x -80 to 80. Each place is wired only
		// where the owner has that public field.
		Digits(result.m_bestClearStageObj.AddComponent<PlayBestClearStageText>(), 5, -80, 100, -22);
		result.m_lastClearStageObj = Obj("LastClearStageText", 0, 0, -21, popup);
		PlayLastClearStageText last = result.m_lastClearStageObj.AddComponent<PlayLastClearStageText>();
		Digits(last, 5, -80, 0, -22);
		// The trophy is a child of the last-clear text, so deactivating that text also hides the
		// trophy.
		last.m_trophyObj = Sprite("Trophy", "trophy", 160, 0, -22, result.m_lastClearStageObj).gameObject;
		return popup;
	}
}
