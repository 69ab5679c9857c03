using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one level: pause, win and lose popups, star rating and saved totals, using PlayerPrefs and
/// Time.timeScale.
/// </summary>
public class GameManager : MonoBehaviour {
	
	// Параметры игрового меню
	[Header("Игровые параметры")]
	public int ScoresOnCurrentLevel; // очки на текущем уровне
	
	// Элементы интерфейса игрового меню
	[Header("GUI")]
	public GameObject PopupPause; // всплывающее окно паузы
	public GameObject PopupWin; // всплывающее окно при выигрыше
	public GameObject PopupLose; // всплывающее окно при проигрыше
	public GameObject PopupShop; // всплывающее окно магазина бонусов
	public GameObject[] StarsEnabled; // звездочки выделенные
	public GameObject[] StarsDisabled; // звездочки погашенные
	public Text TextScores; // текстовый вывод очков

	// Параметры главной камеры. Камера на кореневом слое всей игры, на неё навешиваются все скрипты игры (количество очков, количество звёзд на каждом уровне, включение и выключение звука и прочее)
	[Header("Главная камера")]
	public Camera CameraMain; // главная камера
	public AudioListener CameraAudioListener; // на главной камере обязательно должен быть слушатель

	// Listed sounds.
	[Header("Звуки")]

	private float ftimer;

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}

	// ---------------------------------
	// Игросвые кнопки
	// ---------------------------------

	// Нажата кнопка перезапуска текущего уровня
	public void ButtonRestart()
	{
		// timeScale must be reset before loading, because the popups leave it at 0 and it carries
		// over into the next scene.
		Time.timeScale = 1f;
		Application.LoadLevel("Game");
	}

	// Нажата кнопка старта следующего уровня
	public void ButtonNextLevel()
	{
		Debug.Log("<color=yellow><b>Уровень " + (PlayerPrefs.GetInt("levelCurrent") + 1).ToString() + " загружен</b></color>");
		Time.timeScale = 1f;

		// levelCurrent stops at levelMax, so on the last level "next" reloads the same level.
		if (PlayerPrefs.GetInt("levelCurrent") < PlayerPrefs.GetInt("levelMax"))
			PlayerPrefs.SetInt("levelCurrent", PlayerPrefs.GetInt("levelCurrent") + 1);

		Application.LoadLevel("Game"); // Новый уровень начинается тогда, когда игровая сцена перезагружается 
	}

	public void SoundPlay(string s)
	{
		// The object is looked up by name on every call. A missing object or a missing AudioSource
		// throws.
		GameObject.Find(s).GetComponent<AudioSource>().Play();
	}

	// Нажата кнопка главного меню
	public void ButtonMainMenu()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("Menu");
	}

	// Данный метод срабатывает при нажатии кнопки паузы
	public void ButtonPause(bool pauseOn)
	{
		if (pauseOn)
		{
			Time.timeScale = 0f;
			PopupPause.SetActive(true);
		}
		else
		{
			Time.timeScale = 1f;
			PopupPause.SetActive(false);
		}
	}
	// Данный метод срабатывает при прохождении уровня
	public void Win()
	{
		// Freezing time stops all scaled-time logic while the win popup is open.
		Time.timeScale = 0;
		int nStarsOnCurentLevel = 0;

		// Adds this level's score to the running total under "scores".
		PlayerPrefs.SetInt("scores", PlayerPrefs.GetInt("scores") + ScoresOnCurrentLevel);
		
		PopupWin.SetActive(true);

		// количкство заработанных звезд
		if (ScoresOnCurrentLevel >= 300)
		{
			nStarsOnCurentLevel = 3;
		}
		else if (ScoresOnCurrentLevel >= 200)
		{
			nStarsOnCurentLevel = 2;
		}
		else
		{
			nStarsOnCurentLevel = 1;
		}
		
		// StarsEnabled and StarsDisabled need at least 3 entries each.
		for (int i = 0; i < nStarsOnCurentLevel; i++)
		{
			StarsEnabled[i].SetActive(true);
			StarsDisabled[i].SetActive(false);
		}

		for (int i = nStarsOnCurentLevel; i < 3; i++)
		{
			StarsEnabled[i].SetActive(false);
			StarsDisabled[i].SetActive(true);
		}
		
		// устанавливаем количество звезд в соответствии с текущим уровнем
		if (PlayerPrefs.GetInt("levelStars" + PlayerPrefs.GetInt("levelCurrent").ToString()) < nStarsOnCurentLevel)
			PlayerPrefs.SetInt("levelStars" + PlayerPrefs.GetInt("levelCurrent").ToString(), nStarsOnCurentLevel);
	}

	public void Lose()
	{
		Time.timeScale = 0;
		PopupLose.SetActive(true);
	}

	void Awake()
	{
		ScoresOnCurrentLevel = 0; // обнуляем количество очков на текущем уровне

		// Sound is on only when "sound" is exactly 1.
		CameraAudioListener.enabled = PlayerPrefs.GetInt("sound") == 1 ? true : false; // включение и выключение звука
	}	
	
	void Update()
	{
		// Отладка
		if (Input.GetKeyDown(KeyCode.W))
		{
			Win();
		}
		
		// Отладка
		if (Input.GetKeyDown(KeyCode.L))
		{
			Lose();
		}
		
		// Отладка
		if (Input.GetKeyDown(KeyCode.P))
		{
			ScoresOnCurrentLevel += 50;
		}
		
		// Отладка
		if (Input.GetKeyDown(KeyCode.M))
		{
			ScoresOnCurrentLevel -= 50;
		}
		
		TextScores.text = ScoresOnCurrentLevel.ToString();
		
		ftimer += Time.unscaledDeltaTime;
	}
}
