/*
 * Builds the Menu and Classic levels as object graphs, once Register has handed both builders to
 * the engine by name. Each builder calls Camera first, which resets the shared place counter, so
 * Button lays out that level's tapped objects in a row starting at x = 0. Make creates plain
 * objects, many of them hidden until a script shows them. The builder then adds each script to its
 * object and sets the script's fields to the objects, animators and clips it drives.
 */
using UnityEngine;

/// <summary>
/// Builds the Menu and Classic levels in code, as the engine would load their scenes (the scene files are not among
/// the sources): each script on the object it acts for, its fields pointing at the objects that their names say.
/// </summary>
public static class Levels {
	/// <summary>
	/// Index of the next Button on the current level's row. Button reads it and advances it, and
	/// Camera sets it back to 0.
	/// </summary>
	static int place;

	/// <summary>
	/// Program.Main and Play.Level both call this before their first Engine.Load of either name.
	/// </summary>
	public static void Register () {
		Engine.AddLevel("Menu", Menu);
		Engine.AddLevel("Classic", Classic);
	}

	/// <summary>
	/// A parent puts the new object under it, so a hidden parent such as ModeWindow also hides
	/// active children like Classic and Cancel until the parent is shown. A null parent leaves the
	/// object at the root.
	/// </summary>
	static GameObject Make (string name, bool active, GameObject parent = null) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>A tapped object: a collider at a place of its own, in a row above the board.</summary>
	static GameObject Button (string name, bool active, GameObject parent = null) {
		GameObject g = Make(name, active, parent);
		// Buttons sit 2 apart on y = 20, above the board's rows 0 to 9, so no two colliders share
		// a place. In Menu, Play gets x = 0 and Ad, the seventeenth button made, gets x = 32.
		g.transform.position = new Vector3(2 * place++, 20, 0);
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>The level's camera, made first: the level's buttons take their places from the left again.</summary>
	static GameObject Camera () {
		// This reset is why each builder calls Camera before any Button. Without it, Classic's
		// Retry would start where the Menu's last button left off.
		place = 0;
		GameObject camera = Make("Main Camera", true);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// Each level makes its own clips, and only the name is set on them.
	/// </summary>
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static void Menu () {
		AudioClip tap = Clip("tap");
		// Camera comes first so the buttons below take x = 0, 2, 4 and so on, in the order they
		// are made.
		GameObject camera = Camera();
		GameObject play = Button("Play", true);
		// The mode window starts hidden, and its children Classic and Cancel with it. The hover
		// objects stay at the root, hidden, for the scripts to show on a tap.
		GameObject modeWindow = Make("ModeWindow", false);
		GameObject classic = Button("Classic", true, modeWindow);
		GameObject classicHover = Make("ClassicHover", false);
		GameObject cancel = Button("Cancel", true, modeWindow);
		GameObject modeBackdrop = Make("ModeBackdrop", false);
		GameObject tapMax = Button("TapMax", false);
		GameObject tapMaxHover = Make("TapMaxHover", false);
		GameObject highscore = Button("Highscore", true);
		GameObject highscoreWindow = Make("HighscoreWindow", false);
		GameObject classicScore = Make("ClassicScore", false);
		GameObject tapScore = Make("TapScore", false);
		GameObject highscoreClose = Button("HighscoreClose", false);
		GameObject backdrop = Make("Backdrop", false);
		GameObject exitPopup = Make("ExitPopup", false);
		GameObject rate = Button("Rate", false);
		GameObject share = Button("Share", false);
		GameObject cross = Button("Cross", false);
		GameObject exit = Button("Exit", false);
		GameObject soundOn = Button("SoundOn", false);
		GameObject soundOff = Button("SoundOff", false);
		GameObject musicOn = Button("MusicOn", false);
		GameObject musicOff = Button("MusicOff", false);
		GameObject dust1 = Make("Dust1", false);
		GameObject dust2 = Make("Dust2", false);
		// These three buttons need no fields set, so their objects are not kept.
		Button("MoreApps", true).AddComponent<OurApp>();
		Button("Privacy", true).AddComponent<PrivacyPolicy>();
		Button("Ad", true).AddComponent<RandomAdd>();

		// The camera object carries the scripts that have no button of their own. MenuTests shows
		// Back opening the exit popup and the dust showing on time alone.
		CheckingBgSound checkingBgSound = camera.AddComponent<CheckingBgSound>();
		checkingBgSound.soundOn = musicOn;
		checkingBgSound.soundoff = musicOff;
		SoundCheck soundCheck = camera.AddComponent<SoundCheck>();
		soundCheck.soundOn = soundOn;
		soundCheck.soundOff = soundOff;
		BackSpaceExitFGame backSpace = camera.AddComponent<BackSpaceExitFGame>();
		backSpace.exit_popup = exitPopup;
		backSpace.rate = rate;
		backSpace.share_app = share;
		backSpace.cross = cross;
		backSpace.exit = exit;
		backSpace.mode_windwo = modeWindow;
		backSpace.blackbg = backdrop;
		backSpace.touchsound = tap;
		backSpace.blackbgmode = modeBackdrop;
		backSpace.tap_button = tapMax;
		backSpace.hspop = highscoreWindow;
		backSpace.tscore = tapScore;
		backSpace.cscore = classicScore;
		backSpace.hsback = highscoreClose;
		ForParticle forParticle = camera.AddComponent<ForParticle>();
		forParticle.dust1 = dust1;
		forParticle.dust2 = dust2;

		// Besides the window, Play is given TapMax, a root object that must be shown on its own,
		// unlike Classic and Cancel, which appear with the window.
		Movement movement = play.AddComponent<Movement>();
		movement.play_normal = play;
		movement.mode_windwo = modeWindow;
		movement.tap = tapMax;
		movement.touchsound = tap;
		movement.blackbg = modeBackdrop;

		PlayCandy playCandy = classic.AddComponent<PlayCandy>();
		playCandy.play_normal = classic;
		playCandy.play_hover = classicHover;
		playCandy.touchsound = tap;
		PlayTapMax playTapMax = tapMax.AddComponent<PlayTapMax>();
		playTapMax.tap_normal = tapMax;
		playTapMax.tap_hover = tapMaxHover;
		playTapMax.touchsound = tap;

		CenclePopup cenclePopup = cancel.AddComponent<CenclePopup>();
		cenclePopup.mode_windwo = modeWindow;
		cenclePopup.tap_button = tapMax;
		// Each Animator added here is the one MenuTests reads back with GetComponent to check the
		// flags that Cancel sets.
		cenclePopup.animator = cancel.AddComponent<Animator>();
		cenclePopup.playeramimator = modeWindow.AddComponent<Animator>();
		cenclePopup.classicAnim = classic.AddComponent<Animator>();
		cenclePopup.TapAnim = tapMax.AddComponent<Animator>();
		cenclePopup.shareapp = share.AddComponent<Animator>();
		cenclePopup.rate = rate.AddComponent<Animator>();
		cenclePopup.blackbg = modeBackdrop;
		cenclePopup.touchsound = tap;

		// HighscorePopup and BackHs get the same six objects: one script shows the popup and the
		// other hides it again.
		HighscorePopup highscorePopup = highscore.AddComponent<HighscorePopup>();
		highscorePopup.highscore_windwo = highscoreWindow;
		highscorePopup.classic_score = classicScore;
		highscorePopup.tap_score = tapScore;
		highscorePopup.cencle_button = highscoreClose;
		highscorePopup.touchsound = tap;
		highscorePopup.blackbg = backdrop;
		BackHs backHs = highscoreClose.AddComponent<BackHs>();
		backHs.highscore_windwo = highscoreWindow;
		backHs.classic_score = classicScore;
		backHs.tap_score = tapScore;
		backHs.cencle_button = highscoreClose;
		backHs.touchsound = tap;
		backHs.blackbg = backdrop;
		// The GUIText must be added first, so that guiText, read on the next line, returns it for
		// the score script to write into.
		classicScore.AddComponent<GUIText>();
		classicScore.AddComponent<ClassicScore>().text = classicScore.guiText;
		tapScore.AddComponent<GUIText>();
		tapScore.AddComponent<Score>().text = tapScore.guiText;

		rate.AddComponent<RateUs>();
		ShareApp shareApp = share.AddComponent<ShareApp>();
		shareApp.touchsound = tap;
		shareApp.shareapp_normal = share;
		// Cross gets the same popup objects the Back script opens, so it can hide them again.
		CencleExitPopup cencleExitPopup = cross.AddComponent<CencleExitPopup>();
		cencleExitPopup.exit_popup = exitPopup;
		cencleExitPopup.rate = rate;
		cencleExitPopup.share_app = share;
		cencleExitPopup.cross = cross;
		cencleExitPopup.exit = exit;
		cencleExitPopup.touchsound = tap;
		cencleExitPopup.blackbg = backdrop;
		cencleExitPopup.animator = cross.AddComponent<Animator>();
		cencleExitPopup.popup = exit.AddComponent<Animator>();
		cencleExitPopup.exitpop = exitPopup.AddComponent<Animator>();
		// Reusing the Animators added for CenclePopup means both scripts drive the same Animator
		// on Share and on Rate, rather than each adding its own.
		cencleExitPopup.shareapp = cenclePopup.shareapp;
		cencleExitPopup.ratepop = cenclePopup.rate;
		exit.AddComponent<Quit>();

		SoundOn soundOnScript = soundOn.AddComponent<SoundOn>();
		soundOnScript.soundOn = soundOn;
		soundOnScript.soundOff = soundOff;
		// Each switch object gets an AudioSource of its own. Only MusicOn's has a clip, the music,
		// set to play on awake, which MenuTests checks is playing right after the Menu loads.
		soundOn.AddComponent<AudioSource>();
		Soundof soundOffScript = soundOff.AddComponent<Soundof>();
		soundOffScript.soundOn = soundOn;
		soundOffScript.soundOff = soundOff;
		soundOff.AddComponent<AudioSource>();
		BackgroundsoundOn musicOnScript = musicOn.AddComponent<BackgroundsoundOn>();
		musicOnScript.soundOn = musicOn;
		musicOnScript.soundoff = musicOff;
		AudioSource music = musicOn.AddComponent<AudioSource>();
		music.clip = Clip("music");
		music.playOnAwake = true;
		BackGroundSoundoff musicOffScript = musicOff.AddComponent<BackGroundSoundoff>();
		musicOffScript.soundOn = musicOn;
		musicOffScript.soundoff = musicOff;
		musicOff.AddComponent<AudioSource>();
	}

	static void Classic () {
		AudioClip tap = Clip("tap");
		GameObject camera = Camera();
		// Classic's music plays from the camera's AudioSource, and MenuTests shows it following
		// the music setting.
		camera.AddComponent<AudioSource>().clip = Clip("music");
		camera.AddComponent<CameraSounds>();
		camera.AddComponent<BackToMenu>();
		camera.AddComponent<GetReady>().touchsound = tap;

		// The tile template gets a collider, a rigidbody and a renderer. Program.Board and
		// Program.Screen tell tiles apart from other objects by the Rigidbody alone, and the board
		// script gets this template as BubbleParameter.
		GameObject tile = Engine.Prefab("Tile");
		tile.AddComponent<BoxCollider>();
		tile.AddComponent<Rigidbody>();
		tile.AddComponent<Renderer>();
		GameObject explosion = Engine.Prefab("Explosion");
		explosion.AddComponent<AudioSource>().clip = Clip("explosion");
		explosion.AddComponent<ExplosionSound>();
		// Centred at x = 3 and scaled 7 wide, the floor spans x from -0.5 to 6.5, which is under
		// columns 0 to 6, with its centre one row below row 0.
		GameObject floor = Make("Floor", true);
		floor.transform.position = new Vector3(3, -1, 0);
		floor.transform.localScale = new Vector3(7, 1, 1);
		floor.AddComponent<BoxCollider>();

		// The round-end objects start hidden, and ClassicTests expects GameOver, Retry, Exit and
		// MoreApps to show once no pair is left. These buttons take x = 0, 2 and 4 on y = 20,
		// clear of the tiles.
		GameObject gameOver = Make("GameOver", false);
		gameOver.AddComponent<GUIText>().text = "Game Over";
		GameObject retry = Button("Retry", false);
		Retry retryScript = retry.AddComponent<Retry>();
		retryScript.retry = retry;
		retryScript.touchsound = tap;
		GameObject exit = Button("Exit", false);
		exit.AddComponent<ExitFromGame>().touchsound = tap;
		GameObject moreApps = Button("MoreApps", false);
		moreApps.AddComponent<OurApp>();

		GameObject board = Make("Board", true);
		// In the type argument, Classic names the board script's type, not this method.
		Classic classic = board.AddComponent<Classic>();
		// The score text lives on the board object itself, and ClassicTests reads the score from
		// Board's guiText.
		classic.text = board.AddComponent<GUIText>();
		classic.game_over = gameOver;
		classic.retry = retry;
		classic.exit = exit;
		classic.more_app = moreApps;
		classic.Explosion = explosion;
		classic.coloumnSound = Clip("column");
		classic.BubbleParameter = tile;

		// MenuTests expects this AudioSource to play when mySound is 1 and to stay silent when it
		// is 0.
		GameObject volume = Make("Volume", true);
		volume.AddComponent<AudioSource>();
		volume.AddComponent<VolumeOFON>();
	}
}
