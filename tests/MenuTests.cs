/*
 * Drives the loading and menu scenes through the Play helpers: Load clears PlayerPrefs unless told
 * to keep them, resets time, screen and quit state, loads a scene and runs one frame, and Do then
 * runs text commands such as frame steps, clicks, key presses and screen sizes. Scene, time and
 * PlayerPrefs are static, so a test can change scene mid-method and still read the prefs the
 * earlier scene wrote.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void LoadingScreenFillsTheBarThenLoadsTheMenu()
	{
		Load("Loading");
		Image bar = GameObject.Find("ProgressBar").GetComponent<Image>();
		Text progress = GameObject.Find("Progress").GetComponent<Text>();
		// The loop runs while Loading is the current scene. The frame < 3000 assert makes a loader
		// that never finishes fail instead of hanging.
		for (int frame = 0; Application.loadedLevelName == "Loading"; frame++)
		{
			Assert.True(frame < 3000);
			float before = bar.fillAmount;
			Do("frames 1");
			Assert.True(bar.fillAmount >= before);
			// The label is the fill as a truncated whole percent, so a fill of 0.456 must read
			// "LOADING...45%".
			Assert.Equal("LOADING..." + (int)(100 * bar.fillAmount) + "%", progress.text);
		}
		// The scene only switches once the fill has passed 1, not on reaching exactly 1.
		Assert.True(bar.fillAmount > 1);
		Assert.True(Shown("MenuManager"));
	}

	[Fact]
	public void MenuClonesTheLevelButtonsAndLocksThoseFromThree()
	{
		Load("Menu");
		LevelButton[] buttons = Script<MenuManager>().LevelButtons;
		Assert.Equal(new[] { "btnLevel1", "btnLevel2", "btnLevel3" }, buttons.Select(b => b.gameObject.name));
		// The locked third button shows no number.
		Assert.Equal(new[] { "1", "2", "" }, buttons.Select(b => b.TextLevelNumber.text));
		Assert.Equal(new[] { "Level1", "Level2", "Level3" }, buttons.Select(b => b.gameObject.GetComponentsInChildren<Image>()[1].sprite.name));
		Assert.Equal(new[] { 1, 2, 3 }, buttons.Select(b => b.LevelNumber));
		// Locked buttons carry no Button component, which is why the btnLevel3 click below leaves
		// the scene unchanged.
		Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.GetComponent<Button>() != null));
		// Load cleared the prefs, so these keys must have been written by the menu on its first
		// frame.
		Assert.Equal(3, PlayerPrefs.GetInt("levelMax"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(PlayerPrefs.HasKey("scores") && PlayerPrefs.HasKey("levelCurrent"));
	}

	[Fact]
	public void StartOpensTheLevelsOrWithOneLevelStartsIt()
	{
		Load("Menu");
		Do("click MenuManager btnStart");
		Assert.False(Shown("PopupMainMenu"));
		Assert.True(Shown("PopupLevels"));

		Application.LoadLevel("Menu");
		// LevelMax is set before the next frame runs, so with a single level Start skips the popup
		// and opens Game directly.
		Script<MenuManager>().LevelMax = 1;
		Do("frames 1", "click MenuManager btnStart");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("levelCurrent"));
	}

	[Fact]
	public void PickingALevelLoadsTheGameButALockedButtonTakesNoClick()
	{
		Load("Menu");
		Do("click MenuManager btnStart", "click btnLevel3 LoadLevel");
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("click btnLevel2 LoadLevel");
		// The button's own LoadLevel opens "Throwing Paper", while the menu's btnLevel path below
		// opens "Game" and shows the loading text.
		Assert.Equal("Throwing Paper", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("levelCurrent"));

		Load("Menu");
		GameObject loadingText = Script<MenuManager>().TextLoadingLevel;
		Do("click MenuManager btnLevel 3");
		Assert.True(loadingText.activeSelf);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("levelCurrent"));
	}

	[Fact]
	public void SoundChoiceIsCarriedIntoTheNextScene()
	{
		Load("Menu");
		Do("click MenuManager btnSoundOnOff");
		Assert.False(GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled);
		Assert.Equal("SoundDisabled", GameObject.Find("btnSoundOnOff").GetComponent<Image>().sprite.name);

		// The extra frame lets the Game scene's scripts apply the stored sound choice.
		Do("click MenuManager btnLevel 1", "frames 1");
		Assert.False(GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled);
		Do("click InGameMenu btnSoundOnOff");
		Assert.Equal("SoundEnabled", GameObject.Find("btnSoundOnOff").GetComponent<Image>().sprite.name);

		// Keeping the prefs carries the in-game toggle back, so the menu's listener is enabled
		// again.
		Load("Menu", keepPrefs: true);
		Assert.True(GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled);
	}

	[Fact]
	public void LinkIsOpenedAndQuitEndsTheGame()
	{
		Load("Menu");
		Do("click MenuManager OpenGameURL https://example.com/game", "click MenuManager btnQuit");
		Assert.Equal("https://example.com/game", Application.openedURLs.Last());
		Assert.True(Application.quitting);
	}

	[Fact]
	public void ResizerScalesXByTheAspectRatio()
	{
		Load("Menu");
		Do("screen 1600 900", "key U", "key U");
		Assert.Equal(-200, GameObject.Find("ButtonStart").transform.position.x, 0.01);
		Assert.Equal(200, GameObject.Find("ButtonQuit").transform.position.x, 0.01);
		Assert.Equal(-200, GameObject.Find("ButtonQuit").transform.position.y, 0.01);
	}
}
