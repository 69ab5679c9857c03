/*
 * Plays the Game scene's throw, timer, level-change, save and shop flows through InGameMenu,
 * PlayerController and the host's swipe and click commands. Swipes go to the slide script only
 * while DontTouch is hidden, and each frame is 1/30 s, so 30 frames make one second of play.
 */
using UnityEngine;
using Xunit;
using static Play;

public class InGameMenuTests
{
	[Fact]
	public void SwipeUpLandsThePaperInTheBasketAndDownThrowsNothing()
	{
		Load("Game");
		Rigidbody paper = Script<PlayerController>().GetComponent<Rigidbody>();
		// A downward swipe must not throw. The paper stays kinematic, DontTouch stays hidden and
		// no ball is counted.
		Do("swipe 0 0 0 -200", "frames 60");
		Assert.True(paper.isKinematic);
		Assert.False(Shown("DontTouch"));
		Assert.Equal("0/5", Text("ball"));

		// An upward swipe throws the paper and shows DontTouch.
		Do("swipe 0 0 0 200");
		Assert.True(Shown("DontTouch"));
		Vector3 thrown = paper.velocity;
		// DontTouch is now active, so Host.Swipe refuses this second swipe and the velocity stays
		// as the first throw left it.
		Do("swipe 0 0 0 400");
		Assert.Equal(thrown, paper.velocity);
		// Two seconds are enough for the paper to reach the basket trigger. The hit adds one ball
		// and ScoresForBasket, which is 10.
		Do("frames 60");
		Assert.Equal("1/5", Text("ball"));
		Assert.Equal(" 10", Text("scores"));
	}

	[Fact]
	public void ReplayPutsThePaperBackForTheNextThrow()
	{
		Load("Game");
		InGameMenu menu = Script<InGameMenu>();
		Transform paper = Script<PlayerController>().transform;
		// After btnReplay the paper must be back at the origin the scene gave it, with DontTouch
		// hidden again.
		Do("swipe 0 0 0 200", "frames 10", "click InGameMenu btnReplay", "frames 10");
		Assert.Equal(Vector3.zero, paper.position);
		Assert.False(Shown("DontTouch"));

		// An x of 600 sends the paper sideways, past the basket's half-width of 1 in x, so no ball
		// is counted.
		Do("swipe 0 0 600 200", "frames 60");
		Assert.Equal("0/5", Text("ball"));
		// btnBack with Selected set must keep DontTouch shown and timeScale 0. With Selected
		// cleared it must hide DontTouch and set timeScale back to 1.
		menu.Selected = true;
		Time.timeScale = 0;
		Do("click InGameMenu btnBack");
		Assert.True(Shown("DontTouch"));
		Assert.Equal(0, Time.timeScale);
		menu.Selected = false;
		Do("click InGameMenu btnBack");
		Assert.False(Shown("DontTouch"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TimerCountsDownOnlyWhileStarted()
	{
		Load("Game");
		// The timer does not run until PauseTimeOff. One second after it starts, 60 reads 59, and
		// after PauseTimeOn two more seconds change nothing.
		Do("frames 30");
		Assert.Equal("Time: 60", Text("times"));
		Do("click InGameMenu PauseTimeOff", "frames 30");
		Assert.Equal("Time: 59", Text("times"));
		Do("click InGameMenu PauseTimeOn", "frames 60");
		Assert.Equal("Time: 59", Text("times"));
	}

	[Fact]
	public void OutOfTimeBelowTheTargetLosesAndTheTargetOpensTheNextLevel()
	{
		Load("Game");
		InGameMenu menu = Script<InGameMenu>();
		// Four balls are below the target of 5. With 0.01 s left, one frame of 1/30 s ends the
		// time, which stops at 0 rather than going negative, and the lose popup is shown.
		menu.balls = 4;
		menu.time = 0.01f;
		Do("click InGameMenu PauseTimeOff", "frames 1");
		Assert.True(Shown("LoseOptions"));
		Assert.False(Shown("NextLevelMenu"));
		Assert.Equal(0, menu.time);

		Load("Game");
		// Five balls reach the target in one frame without the timer being started. The next-level
		// menu is shown instead of the lose popup.
		Script<InGameMenu>().balls = 5;
		Do("frames 1");
		Assert.True(Shown("NextLevelMenu"));
		Assert.False(Shown("LoseOptions"));
		Assert.Equal("5/5", Text("ball"));
	}

	[Fact]
	public void ChangeLevelSavesTheNextLevel()
	{
		Load("Game");
		Script<InGameMenu>().score1 = 30;
		// From level 1, ChangeLevel moves the time from 60 to 90 and the target from 5 to 10, and
		// saves the level, target, time and score.
		Do("click InGameMenu ChangeLevel", "frames 1");
		Assert.Equal("Time: 90", Text("times"));
		Assert.Equal("0/10", Text("ball"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCur"));
		Assert.Equal(10, PlayerPrefs.GetInt("ballXP"));
		Assert.Equal(90, PlayerPrefs.GetFloat("timeForXP"));
		Assert.Equal(30, PlayerPrefs.GetInt("score1"));
	}

	[Fact]
	public void ChangeLevelStopsRisingFromLevelNine()
	{
		Load("Game");
		InGameMenu menu = Script<InGameMenu>();
		// From level 7 the next two changes give 180 s with 40 balls, then 200 s with 45. A third
		// change still raises LevelCur to 10 but leaves the time and target as they were.
		menu.CurrentLevel = 7;
		menu.ChangeLevel();
		Assert.Equal((180f, 40), (menu.timeForXP, menu.ballXP));
		menu.ChangeLevel();
		Assert.Equal((200f, 45), (menu.timeForXP, menu.ballXP));
		menu.ChangeLevel();
		Assert.Equal((200f, 45, 10), (menu.timeForXP, menu.ballXP, PlayerPrefs.GetInt("LevelCur")));
	}

	[Fact]
	public void ReplayKeepsTheScoreAndNewGameDeletesIt()
	{
		Load("Game");
		InGameMenu menu = Script<InGameMenu>();
		menu.score1 = 30;
		menu.CurrentLevel = 4;
		menu.ChangeLevel();
		menu.balls = 3;
		// Remove's replay must reset level 1 with 5 balls, 60 s and no balls counted, and delete
		// the saved level keys. It keeps score1, both in the field and in the saved prefs.
		Do("click Remove replay");
		Assert.Equal((1, 5, 60f, 60f, 0, 30), (menu.CurrentLevel, menu.ballXP, menu.timeForXP, menu.time, menu.balls, menu.score1));
		Assert.False(PlayerPrefs.HasKey("LevelCur") || PlayerPrefs.HasKey("ballXP") || PlayerPrefs.HasKey("timeForXP"));
		Assert.Equal(30, PlayerPrefs.GetInt("score1"));

		menu.ChangeLevel();
		menu.balls = 3;
		// NewGame resets the same fields and also clears score1 and its saved key. A following
		// ChangeLevel then saves a score of 0.
		Do("click InGameMenu NewGame");
		Assert.Equal((1, 5, 60f, 60f, 0, 0), (menu.CurrentLevel, menu.ballXP, menu.timeForXP, menu.time, menu.balls, menu.score1));
		Assert.False(PlayerPrefs.HasKey("score1") || PlayerPrefs.HasKey("LevelCur") || PlayerPrefs.HasKey("ballXP") || PlayerPrefs.HasKey("timeForXP"));
		Do("click InGameMenu ChangeLevel");
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("LevelCur"), PlayerPrefs.GetInt("score1")));
	}

	[Fact]
	public void BuyTimeAddsLevelTimeAndSetTimeScalesTime()
	{
		Load("Game");
		// BuyTime adds LevelTime, which is 30, to the starting 60 s, giving the 90 shown.
		Do("click InGameMenu BuyTime", "frames 1");
		Assert.Equal("Time: 90", Text("times"));
		Do("click InGameMenu SetTime 0");
		Assert.Equal(0, Time.timeScale);
		Do("click InGameMenu SetTime 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void QuitSavesTheTotalsAndLoadsTheMenu()
	{
		Load("Game");
		InGameMenu menu = Script<InGameMenu>();
		(menu.bestscore, menu.score, menu.ads_count) = (70, 40, 2);
		Do("click InGameMenu btnQuit");
		Assert.Equal((70, 40, 2), (PlayerPrefs.GetInt("bestscore0"), PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("ads")));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ResumedLevelReadsTheSavedProgressAndCountsDownFromItsTime()
	{
		// Clears every pref and writes a saved game, then loads with keepPrefs so the scene reads
		// them. The test checks the level, target, score, purchases, gold and best score, the
		// hidden VisibleScene1 and sound 4 playing.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("LevelCur", 3);
		PlayerPrefs.SetInt("ballXP", 15);
		PlayerPrefs.SetFloat("timeForXP", 105);
		PlayerPrefs.SetInt("score1", 40);
		PlayerPrefs.SetInt("BuyAuto1", 1);
		PlayerPrefs.SetInt("isBallBuy3", 1);
		PlayerPrefs.SetInt("first launch", 0);
		PlayerPrefs.SetInt("gold", 25);
		PlayerPrefs.SetInt("levelCurrent", 2);
		PlayerPrefs.SetInt("bestscore2", 70);
		Load("Game", keepPrefs: true);
		InGameMenu menu = Script<InGameMenu>();
		Assert.Equal((3, 15, 40, 1, 1, 25, 70), (menu.CurrentLevel, menu.ballXP, menu.score1, menu.isBye, menu.isBallBuy3, menu.score, menu.bestscore));
		Assert.False(Shown("VisibleScene1"));
		Assert.True(menu.sndClick[4].isPlaying);

		// The resumed time of 105 s counts down from there, so one second shows 104.
		Do("click InGameMenu PauseTimeOff", "frames 30");
		Assert.Equal("Time: 104", Text("times"));
	}

	[Fact]
	public void LoadCartSwapsTheLosePopupForTheShop()
	{
		Load("Game");
		// Shows the lose popup by hand so LoadCart has something to swap for the shop.
		Script<InGameMenu>().LoseOptions.SetActive(true);
		Do("click InGameMenu LoadCart");
		Assert.False(Shown("LoseOptions"));
		Assert.True(Shown("PopupShop"));
	}

	[Fact]
	public void DestroyPaperRemovesTheListedPaper()
	{
		Load("Game");
		Script<InGameMenu>().ListPapers[1] = new GameObject("Paper1");
		// Host.Click turns each index text into the method's parameter type. The test checks that
		// the object put in slot 1 is gone afterwards.
		Do("click InGameMenu DestroyPaper 0", "click InGameMenu DestroyPaper 1");
		Assert.False(Shown("Paper1"));
	}
}
