/*
 * Loads the Game scene and checks its wind, self-destroying and popup scripts by calling their
 * public members and stepping frames. setWind picks its direction at random, so the wind tests
 * call it repeatedly until they get the case they need.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SceneScriptsTests
{
	[Fact]
	public void ShownFanTurnsAtTheWindValueTimes400DegreesASecond()
	{
		Load("Game");
		Wind wind = Script<Wind>();
		// Repeats until the direction is nonzero, so one of the fans is shown.
		while (wind.WindDirection == 0)
			wind.setWind();
		Transform fan = (wind.WindDirection == -1 ? wind.fanLeft : wind.fanRight).transform;
		float before = fan.eulerAngles.x;
		Do("frames 30");
		// Thirty frames count as one second here, so the fan should turn WindValue times 400
		// degrees.
		Assert.Equal(wind.WindValue * 400, fan.eulerAngles.x - before, 0.1);
	}

	[Fact]
	public void EachWindDirectionShowsItsFanStreamValueAndSound()
	{
		Load("Game");
		Wind wind = Script<Wind>();
		AudioSource sound = Script<InGameMenu>().sndClick[2];
		var seen = new HashSet<int>();
		// Repeats until all three directions, -1, 0 and 1, have appeared, with at most 1000 tries.
		for (int i = 0; seen.Count < 3; i++)
		{
			Assert.True(i < 1000);
			wind.setWind();
			seen.Add(wind.WindDirection);
			Assert.InRange(wind.WindValue, 0, 1.5f);
			Assert.Equal(wind.WindDirection == -1, wind.fanLeft.activeSelf && wind.WindLeft.activeSelf);
			Assert.Equal(wind.WindDirection == 1, wind.fanRight.activeSelf && wind.WindRight.activeSelf);
			// sndClick[2] must be playing whenever wind blows, and only then.
			Assert.Equal(wind.WindDirection != 0, sound.isPlaying);
			if (wind.WindDirection != 0)
			{
				GameObject stream = wind.WindDirection == -1 ? wind.WindLeft : wind.WindRight;
				Assert.Equal(wind.WindValue.ToString(), stream.GetComponentInChildren<Text>().text);
			}
		}
	}

	[Fact]
	public void DestroyerRemovesAfterLifeAndUnscaledAlsoWhileTimeIsStopped()
	{
		Load("Game");
		Destroyer unscaled = new GameObject("Unscaled").AddComponent<Destroyer>();
		unscaled.IsUnscaledTimer = true;
		Time.timeScale = 0;
		// With time stopped, only the unscaled timer runs out, so ShortLived survives.
		Do("frames 45");
		Assert.False(Shown("Unscaled"));
		Assert.True(Shown("ShortLived"));
		Time.timeScale = 1;
		// ShortLived outlives 50 scaled frames but not 70.
		Do("frames 50");
		Assert.True(Shown("ShortLived"));
		Do("frames 20");
		Assert.False(Shown("ShortLived"));
	}

	[Fact]
	public void PopupButtonsShowOnlyWhileAPopupIsOpen()
	{
		Load("Game");
		Assert.False(Shown("btn1") || Shown("btn2"));
		Do("click GameManager ButtonPause true", "frames 1");
		Assert.True(Shown("btn1") && Shown("btn2"));
		Do("click GameManager ButtonPause false", "frames 1");
		Assert.False(Shown("btn1") || Shown("btn2"));
	}
}
