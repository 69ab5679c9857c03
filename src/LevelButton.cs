/*
 * Level-select button that saves LevelNumber as levelCurrent in PlayerPrefs, then loads the
 * Throwing Paper scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelButton : MonoBehaviour {

	public int LevelNumber;
	public Text TextLevelNumber;
	
	public Sprite SpriteButtonOpened;
	public Sprite SpriteButtonLocked;
	public GameObject[] StarsOpened;
	public GameObject[] StarsLocked;
	
	public void LoadLevel()
	{
		// timeScale survives scene loads, so a pause would carry over.
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("levelCurrent", LevelNumber);
		Debug.Log("<color=yellow><b>Уровень " + LevelNumber.ToString() + " загружен</b></color>");
		
		Application.LoadLevel("Throwing Paper");
	}
}
