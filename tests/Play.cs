using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene, time and PlayerPrefs are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes through the stand-in's frame call, as the start does.
static class Play
{
	// Builds the scene, on fresh PlayerPrefs unless they are kept, and runs its first frame.
	public static void Load(string scene, bool keepPrefs = false)
	{
		if (!keepPrefs)
			PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 1024;
		Screen.height = 768;
		Application.quitting = false;
		Application.buildScene = Scenes.Build;
		Application.LoadLevel(scene);
		Host.Run("frames 1");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	public static bool Shown(string name) => GameObject.Find(name) != null;

	public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	public static T Script<T>() where T : Object => Object.FindObjectOfType<T>();
}
