// The host's part: the game's three scenes, built in code with the values that Unity's scene files
// would hold. Sprites are blank placeholders with a name.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// Application.LoadLevel builds the named scene through this.
	public static void Build(string name)
	{
		// "Game" and "Throwing Paper" build the same objects, while Application.loadedLevelName
		// keeps whichever name was asked for.
		if (name == "Loading")
			Loading();
		else if (name == "Menu")
			Menu();
		else if (name == "Game" || name == "Throwing Paper")
			Game();
		else
			Console.WriteLine("no scene " + name);
	}

	/// <summary>
	/// The GameObject constructor adds every object made here to GameObject.all. An object under an
	/// inactive parent stays out of Find, FindObjectOfType and the player loop, since all of them
	/// test activeInHierarchy.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Makes a new object named after the component and returns only the component, so callers
	/// reach the object through gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Obj(name, parent, active).AddComponent<T>();

	// A script whose public methods take clicks, as a UI Button's OnClick would call them.
	static T Clickable<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject g = Obj(name);
		// The Button only marks the object. Host.Click refuses any object without one, then looks
		// for the method on the object's MonoBehaviours.
		g.AddComponent<Button>();
		return g.AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text, bool active = true)
	{
		Text label = Add<Text>(name, parent, active);
		label.text = text;
		return label;
	}

	static Image Picture(string name, GameObject parent, string sprite, bool active = true)
	{
		Image image = Add<Image>(name, parent, active);
		// A placeholder sprite carries nothing but this name, which Host.Show prints.
		image.sprite = new Sprite { name = sprite };
		return image;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Obj("Main Camera");
		camera.AddComponent<Camera>();
		// Both menu scripts take the camera and its listener from this object, so in the Game
		// scene GameManager and InGameMenu share one Camera and one AudioListener.
		camera.AddComponent<AudioListener>();
		return camera;
	}

	static void Loading()
	{
		FakeLoading loading = Add<FakeLoading>("FakeLoading");
		loading.ProgressBar = Picture("ProgressBar", null, "ProgressBar");
		// Image's fillAmount starts at 1, so the bar is set empty here, matching the 0% label.
		loading.ProgressBar.fillAmount = 0;
		loading.Progress = Label("Progress", null, "LOADING...0%");
	}

	static void Menu()
	{
		GameObject camera = MainCamera();
		MenuManager menu = Clickable<MenuManager>("MenuManager");
		menu.CameraMain = camera.GetComponent<Camera>();
		menu.CameraAudioListener = camera.GetComponent<AudioListener>();
		// LevelMax sets how many pictures are made below. With 3 they are LevelImage1 to
		// LevelImage3, with sprites Level1 to Level3, under the inactive LevelImages, so Find
		// cannot see them while it is hidden.
		menu.LevelMax = 3;
		// Only PopupMainMenu starts shown. The other popups and both loading texts start inactive.
		menu.PopupMainMenu = Obj("PopupMainMenu");
		menu.PopupLevels = Obj("PopupLevels", null, false);
		menu.PopupOptions = Obj("PopupOptions", null, false);
		menu.TextLoading = Label("TextLoading", null, "LOADING...", false).gameObject;
		menu.TextLoadingLevel = Label("TextLoadingLevel", null, "LOADING...", false).gameObject;

		GameObject levelImages = Obj("LevelImages", null, false);
		menu.images = new Image[menu.LevelMax];
		for (int i = 0; i < menu.LevelMax; i++)
			menu.images[i] = Picture("LevelImage" + (i + 1), levelImages, "Level" + (i + 1));

		menu.SoundEnabled = new Sprite { name = "SoundEnabled" };
		menu.SoundDisabled = new Sprite { name = "SoundDisabled" };
		menu.ImageSoundButton = Picture("btnSoundOnOff", menu.PopupMainMenu, "SoundEnabled");

		// The template level button, which MenuManager clones for the other levels.
		menu.PanelLevels = Obj("PanelLevels", menu.PopupLevels);
		// btnLevel1 carries a Button, a LevelButton numbered 1, its Number label and an Icon
		// picture. Instantiate copies this whole tree and remaps the copied LevelButton's fields
		// onto the copies.
		Image button = Picture("btnLevel1", menu.PanelLevels, "ButtonLevel");
		button.gameObject.AddComponent<Button>();
		LevelButton level = button.gameObject.AddComponent<LevelButton>();
		level.LevelNumber = 1;
		level.TextLevelNumber = Label("Number", button.gameObject, "1");
		Picture("Icon", button.gameObject, "Level1");
		menu.LevelButton = button.gameObject;

		Resizer resizer = Add<Resizer>("Resizer");
		resizer.btn = new[] { Obj("ButtonStart", menu.PopupMainMenu), menu.ImageSoundButton.gameObject, Obj("ButtonQuit", menu.PopupMainMenu) };
		// The three buttons get i = 0 at (-150, 0, 0), i = 1 at (0, -100, 0) and i = 2 at (150,
		// -200, 0).
		for (int i = 0; i < resizer.btn.Length; i++)
			resizer.btn[i].transform.position = new Vector3(-150 + 150 * i, -100 * i, 0);
	}

	static void Game()
	{
		GameObject camera = MainCamera();
		InGameMenu menu = Clickable<InGameMenu>("InGameMenu");
		menu.CameraMain = camera.GetComponent<Camera>();
		menu.CameraAudioListener = camera.GetComponent<AudioListener>();
		// Every popup starts hidden. DontTouch must start inactive, because Host.Swipe turns down
		// any swipe while Find can see it.
		menu.PopupMainMenu = Obj("PopupMainMenu", null, false);
		menu.PopupOptions = Obj("PopupOptions", null, false);
		menu.LoseOptions = Obj("LoseOptions", null, false);
		menu.PopupShop = Obj("PopupShop", null, false);
		menu.DontTouch = Obj("DontTouch", null, false);
		menu.NextLevelMenu = Obj("NextLevelMenu", null, false);
		menu.VisibleScene = new[] { Obj("VisibleScene1") };
		menu.SoundEnabled = new Sprite { name = "SoundEnabled" };
		menu.SoundDisabled = new Sprite { name = "SoundDisabled" };
		menu.ImageSoundButton = Picture("btnSoundOnOff", null, "SoundEnabled");
		// Five sources named sndClick0 to sndClick4, each on its own object, so the host's click
		// command can name them as text.
		menu.sndClick = new AudioSource[5];
		for (int i = 0; i < menu.sndClick.Length; i++)
			menu.sndClick[i] = Add<AudioSource>("sndClick" + i);
		// The starting texts match the values set below: 60 seconds from timeForXP and 0 of 5
		// balls from ballXP.
		menu.times = Label("times", null, "Time: 60");
		menu.scores = Label("scores", null, " 0");
		menu.ball = Label("ball", null, "0/5");
		menu.LoseScore = Label("LoseScore", menu.LoseOptions, " 0");
		menu.winScores = Label("winScores", menu.NextLevelMenu, " 0");
		menu.scores2 = Label("scores2", menu.NextLevelMenu, " 0");
		menu.ballXP = 5;
		menu.timeForXP = 60;
		// LevelTime 30 is what BuyTime adds in the tests (60 + 30 = 90). ScoresForBasket 10 is
		// what PlayerController.OnTriggerEnter adds to score1 for each hit.
		menu.LevelTime = 30;
		menu.ScoresForBasket = 10;
		menu.MaxCol = 5;

		GameManager game = Clickable<GameManager>("GameManager");
		// GameManager is given the same camera, listener and PopupShop as InGameMenu rather than
		// its own.
		game.CameraMain = menu.CameraMain;
		game.CameraAudioListener = menu.CameraAudioListener;
		game.PopupPause = Obj("PopupPause", null, false);
		game.PopupWin = Obj("PopupWin", null, false);
		game.PopupLose = Obj("PopupLose", null, false);
		game.PopupShop = menu.PopupShop;
		game.StarsEnabled = new GameObject[3];
		game.StarsDisabled = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Each of the three stars has an active enabled copy and an inactive disabled copy,
			// both under the hidden PopupWin.
			game.StarsEnabled[i] = Obj("StarEnabled" + (i + 1), game.PopupWin);
			game.StarsDisabled[i] = Obj("StarDisabled" + (i + 1), game.PopupWin, false);
		}
		game.TextScores = Label("TextScores", null, "0");

		Wind wind = Add<Wind>("Wind");
		wind.fanLeft = Add<rotateFan>("fanLeft").gameObject;
		wind.fanRight = Add<rotateFan>("fanRight").gameObject;
		wind.WindLeft = Obj("WindLeft");
		Label("WindLeftValue", wind.WindLeft, "");
		wind.WindRight = Obj("WindRight");
		Label("WindRightValue", wind.WindRight, "");

		// A straight upward swipe of about 200 pixels lands the paper in the basket.
		Add<slide>("slide").force_coeff = 100;
		// The paper sits at the origin and is kinematic, so the player loop's physics leaves it
		// still until PlayerController.addforce clears isKinematic. PlayerController records the
		// origin as its start position for Replay.
		Rigidbody paper = Add<Rigidbody>("Paper");
		paper.isKinematic = true;
		paper.gameObject.AddComponent<PlayerController>();
		// The trigger box is centred at z 12.5 with half-sizes 1, 2 and 2. The paper's position
		// counts as inside for x in -1..1, y in -2..2 and z in 10.5..14.5.
		BoxCollider basket = Add<BoxCollider>("Basket");
		basket.isTrigger = true;
		basket.size = new Vector3(2, 4, 4);
		basket.transform.position = new Vector3(0, 0, 12.5f);

		// Remove only needs a Button so that the host's click command reaches its methods.
		Clickable<Remove>("Remove");
		ShowHide showHide = Add<ShowHide>("ShowHide");
		// ShowHide gets the pause, win and lose popups plus the shop popup that InGameMenu also
		// holds.
		showHide.menu = new[] { game.PopupPause, game.PopupWin, game.PopupLose, menu.PopupShop };
		showHide.btn1 = Obj("btn1", null, false);
		showHide.btn2 = Obj("btn2", null, false);
		Add<Destroyer>("ShortLived").Life = 2;
	}
}
