/*
 * Drives the Game scene through the host's typed commands and through direct calls on its scripts,
 * checking GameManager's debug keys, win stars, saved score, pause, restart, level changes and
 * sounds. Each test starts from Play.Load, and Do sends each command to the host in turn.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameManagerTests
{
	[Fact]
	public void DebugKeysScoreWinAndLose()
	{
		Load("Game");
		Do("key P", "key P", "key P", "key M");
		Assert.Equal("100", Text("TextScores"));
		Do("key W");
		Assert.True(Shown("PopupWin"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(100, PlayerPrefs.GetInt("scores"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelStars0"));
		Do("key L");
		Assert.True(Shown("PopupLose"));
	}

	[Fact]
	public void WinGivesStarsAtTheThresholdsAndKeepsTheBest()
	{
		Load("Game");
		GameManager game = Script<GameManager>();
		// Each pair is a score and the stars it should light. 199 gives 1, 200 gives 2 and 300
		// gives 3. 250 gives 2 again, which shows the stars shown follow the current score while
		// the saved best stays 3.
		foreach ((int score, int stars) in new[] { (199, 1), (200, 2), (300, 3), (250, 2) })
		{
			game.ScoresOnCurrentLevel = score;
			game.Win();
			Assert.Equal(stars, game.StarsEnabled.Count(s => s.activeSelf));
			Assert.Equal(3 - stars, game.StarsDisabled.Count(s => s.activeSelf));
		}
		Assert.Equal(3, PlayerPrefs.GetInt("levelStars0"));
		// 949 is the sum of the four winning scores, 199 + 200 + 300 + 250, so every Win adds its
		// score to the saved total.
		Assert.Equal(949, PlayerPrefs.GetInt("scores"));
	}

	[Fact]
	public void PauseRestartNextLevelAndMainMenu()
	{
		Load("Game");
		Do("click GameManager ButtonPause true");
		Assert.True(Shown("PopupPause"));
		Assert.Equal(0, Time.timeScale);
		Do("click GameManager ButtonPause false");
		Assert.False(Shown("PopupPause"));
		Assert.Equal(1, Time.timeScale);

		// Key W leaves the win popup up with timeScale 0. The restart must bring timeScale back to
		// 1 and rebuild Game, which hides the popup again.
		Do("key W", "click GameManager ButtonRestart");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(Shown("PopupWin"));

		PlayerPrefs.SetInt("levelMax", 3);
		PlayerPrefs.SetInt("levelCurrent", 2);
		// The frame before each click lets the newly built scene's scripts get Awake and Start.
		// Starting at level 2 with levelMax 3, two clicks must end at 3, not 4.
		Do("frames 1", "click GameManager ButtonNextLevel", "frames 1", "click GameManager ButtonNextLevel");
		Assert.Equal(3, PlayerPrefs.GetInt("levelCurrent"));

		Do("click GameManager ButtonMainMenu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SoundPlayPlaysTheNamedSource()
	{
		Load("Game");
		// Host.Click turns the text argument into the method's parameter type before the call.
		Do("click GameManager SoundPlay sndClick1");
		Assert.True(GameObject.Find("sndClick1").GetComponent<AudioSource>().isPlaying);
	}
}
