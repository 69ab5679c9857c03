using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene singleton that runs the level timer, the hit target, level progression, purchase flags and
/// the sound toggle. Progress is kept in PlayerPrefs.
/// </summary>
public class InGameMenu : MonoBehaviour {
	
	// Элементы интерфейса игрового меню
	[Header("GUI")]
	public GameObject PopupMainMenu; // всплывающее окно главного меню
	public GameObject PopupOptions; // окно дополнительного меню
	public GameObject LoseOptions; // окно проигрыша
	public GameObject PopupShop; // окно магазина
	public GameObject DontTouch;
	public GameObject NextLevelMenu;
	public GameObject[] VisibleScene; // разные предметы

	// Кнопка Звук Вкл/Выкл
	[Header("Кнопка Звук Вкл/Выкл")]
	public Image ImageSoundButton; // картинка нажатия на кнопку звука
	public Sprite SoundEnabled; // спрайт включения звука
	public Sprite SoundDisabled; // спрайт выключения звука

	// Параметры главной камеры. Камера на кореневом слое всей игры, на неё навешиваются все скрипты игры (количество очков, количество звёзд на каждом уровне, включение и выключение звука и прочее)
	[Header("Главная камера")]
	public Camera CameraMain; // главная камера
	public AudioListener CameraAudioListener; // на главной камере обязательно должен быть слушатель
	public GameObject[] cameraPosition; // положение камер
	
	// Listed sounds.
	[Header("Звуки")]
	public AudioSource[] sndClick;

	// Количество очков, рекорды и уровень шрифта в MainMenu
	[Header("Текст")]
	public int score; //всего баллов
	public int highscore; //счет в последней игре
	public int bestscore; // лучший счет на уровне
	public int score1; // счет в последней игре
	
	public int ScoresForWall;// очки за стену 
	public int ScoresForBasket; // очки за корзину 
	
	public int balls; // кол-во забитых
	public Text times;
	
	public int ballXP; // нужно единиц опыта
	public Text LoseScore; // баллы в окне проигрыша
	
	public int currentlvl; // текущий уровень
	public Text Highscores; // рекорд
	public Text scores; // в игре
	public Text scores2; // в конце
	
	public Text money; // 1 деньги
	public Text money2; // 2 деньги
	
	public Text InRowText;
	
	public Text winScores; // баллы в окне выигрыша

	public TextMesh[] BestScoreNum; // 5 ближайших рекордов
	public Text ball; // единиц опыта 
	
	public float time; // таймер 
	public float timeForXP; // начальное время
	
	public int CurrentLevel; // уровень 
	
	public float LevelTime; // время доп. на уровень 
	public int LevelBalls; // опыт на уровне 
	
	// Количество Предметов (Бумаги)
	[Header("Количество Предметов")]
	public int Col; // кол-во бумаги на уровне
	public int MaxCol; // максимально листов для инстантиации

	// Попытки (жизни)
	[Header("Попытки")]
	public int lasts; // кол-во попыток
	public Text lastsPapersText;

	//
	//			ПЕРЕМЕННЫЕ ДЛЯ ОПРЕДЕЛЕНИЯ ПОКУПОК
	//	
	
	// Определяет куплена ли авто-пуля
	public int isBye;
	// Определяет куплено ли авто-попадание
	public int isBye1;
	// Проверяет, куплен ли мячик 2
	public int isBallBuy;
	// Проверяет, куплен ли мячик 3
	public int isBallBuy1;
	// Проверяет, куплен ли мячик 4
	public int isBallBuy2;
	// Проверяет, куплен ли мячик 5
	public int isBallBuy3;
	// Проверяет, куплен ли мячик 6
	public int isBallBuy4;
	// Проверяет, куплен ли мячик 7
	public int isBallBuy5;
	// Проверяет была ли нажата пауза
	public bool isTime;
	// Для Панели
	public bool Selected;

	public int InRow = 1;
	public GameObject[] ListPapers;

	// Цикл рекламы
	public int ads_count;
	
	private float ftimer;
	
	private static InGameMenu _instance;
    /// <summary>
    /// The first access finds the InGameMenu in the scene. It returns null if there is none.
    /// </summary>
    public static InGameMenu Instance 
	{
		get
		{
			if (_instance == null)
			{
				  _instance = GameObject.FindObjectOfType<InGameMenu>();
			}
			return _instance;
		}
	}


	/// <summary>
	/// Loads the saved level, target and time limit. Missing keys fall back to level 1 or to the
	/// inspector values of ballXP and timeForXP.
	/// </summary>
	public void Start()
	{
		score1 = PlayerPrefs.HasKey("score1") ? PlayerPrefs.GetInt("score1") : 0;
		ballXP = PlayerPrefs.GetInt("ballXP", ballXP);
		CurrentLevel = PlayerPrefs.HasKey("LevelCur") ? PlayerPrefs.GetInt("LevelCur") : 1;
		timeForXP = PlayerPrefs.GetFloat("timeForXP", timeForXP);
		time = timeForXP;

		isBye = PlayerPrefs.HasKey("BuyAuto1") ? PlayerPrefs.GetInt("BuyAuto1") : 0;
		isBye1 = PlayerPrefs.HasKey("BuyAuto2") ? PlayerPrefs.GetInt("BuyAuto2") : 0;

		isBallBuy = PlayerPrefs.HasKey("isBallBuy") ? PlayerPrefs.GetInt("isBallBuy") : 0;
		isBallBuy1 = PlayerPrefs.HasKey("isBallBuy1") ? PlayerPrefs.GetInt("isBallBuy1") : 0;
		isBallBuy2 = PlayerPrefs.HasKey("isBallBuy2") ? PlayerPrefs.GetInt("isBallBuy2") : 0;
		isBallBuy3 = PlayerPrefs.HasKey("isBallBuy3") ? PlayerPrefs.GetInt("isBallBuy3") : 0;
		isBallBuy4 = PlayerPrefs.HasKey("isBallBuy4") ? PlayerPrefs.GetInt("isBallBuy4") : 0;
		isBallBuy5 = PlayerPrefs.HasKey("isBallBuy5") ? PlayerPrefs.GetInt("isBallBuy5") : 0;
	}


	// Перезапуск уровня
	public void ReplayGame()
	{
		// The score is kept. Level, target and time limit go back to the level 1 values of 60
		// seconds and 5 hits.
		score1 = PlayerPrefs.HasKey("score1") ? PlayerPrefs.GetInt("score1") : 0;
		
		PlayerPrefs.DeleteKey("ballXP");
		PlayerPrefs.DeleteKey("timeForXP");
		PlayerPrefs.DeleteKey("LevelCur");

		ballXP = 5;
		timeForXP = 60;
        CurrentLevel = 1;
			
		// With isTime false the countdown stays stopped until PauseTimeOff starts it.
		LoseOptions.SetActive(false);
		isTime = false;
		time = timeForXP;
		balls = 0;
	}

	// Новая игра со сбросом сохранённого прогресса
	public void NewGame()
	{
		// Also clears the saved score, unlike ReplayGame, and starts again from level 1 with 60
		// seconds and 5 hits.
		PlayerPrefs.DeleteKey("score1");
		PlayerPrefs.DeleteKey("ballXP");
		PlayerPrefs.DeleteKey("timeForXP");
		PlayerPrefs.DeleteKey("LevelCur");

		score1 = 0;
		ballXP = 5;
		timeForXP = 60;
		CurrentLevel = 1;

		LoseOptions.SetActive(false);
		isTime = false;
		balls = 0;
		time = timeForXP;
	}

	// Купить дополнительное время
	public void BuyTime()
	{
		// Adds LevelTime seconds to the running timer only. The saved limit is unchanged.
		time += LevelTime;
	}

	// Поставить таймер на паузу
	public void PauseTimeOn()
	{
		isTime = false;
	}		
	// Включить таймер
	public void PauseTimeOff()
	{
		isTime = true;
	}

	// Переход на следующий уровень
	public void ChangeLevel()
	{
		// Level 2 gets 90 s and 10 hits, each later level raises both, and level 9 onward stays at
		// 200 s and 45 hits.
		CurrentLevel++;
		
		NextLevelMenu.SetActive(false);

		if (currentlvl == 1) // 1ый уровень
		{
			timeForXP = 60;
			ballXP = 5;
		}

		if (CurrentLevel == 2) // 2ой уровень
		{
			timeForXP = 90;
			ballXP = 10;
		}

		if (CurrentLevel == 3) // 3ий уровень
		{
			timeForXP = 105;
			ballXP = 15;
		}

		if (CurrentLevel == 4) // 4ый уровень
		{
			timeForXP = 115;
			ballXP = 20;
		}

		if (CurrentLevel == 5) // 5ый уровень
		{
			timeForXP = 120;
			ballXP = 25;
		}

		if (CurrentLevel == 6) // 6ой уровень
		{
			timeForXP = 140;
			ballXP = 30;
		}

		if (CurrentLevel == 7) // 7ой уровень
		{
			timeForXP = 160;
			ballXP = 35;
		}

		if (CurrentLevel == 8) // 8ой уровень
		{
			timeForXP = 180;
			ballXP = 40;
		}

		if (CurrentLevel >= 9) // Остальные уровни
		{
			timeForXP = 200;
			ballXP = 45;
		}
		
		// A new level starts with a full timer, zero hits and the countdown stopped.
		time = timeForXP;
		balls = 0;
		isTime = false;
        
		// Установить новый опыт и время
		PlayerPrefs.SetInt("score1", score1);

		PlayerPrefs.SetInt("ballXP", ballXP);
		PlayerPrefs.SetFloat("timeForXP", timeForXP);
		PlayerPrefs.SetInt("LevelCur", CurrentLevel);
	}

	// кнопка выход
	public void btnQuit()
	{
		// The best score is stored per level, under "bestscore" followed by the level number.
		PlayerPrefs.SetInt("bestscore" + Instance.currentlvl.ToString(), bestscore);
		PlayerPrefs.SetInt("gold", score);
		PlayerPrefs.SetInt("ads", ads_count);

		Instance.highscore = 0;
		Application.LoadLevel("Menu");
	}

	// установить время
	public void SetTime(float a)
	{
		// 0 pauses scaled time and 1 resumes it. The level timer uses unscaled time, so it is
		// controlled by isTime instead.
		Time.timeScale = a;
	}


	// Кнопка - Заного
	public void btnReplay()
	{
		PlayerController.Instance.Replay();
	}
	
	// Кнопка - Назад в меню
	public void btnBack()
	{
		// Does nothing while Selected is true.
		if (!Selected)
		{
			PlayerController.Instance.Replay();
			Instance.SetTime(1);
		}
	}

	public void PlayerPrefsLoad()
	{
		// Missing keys get defaults: sound on, zero scores, level 0.
		if (!PlayerPrefs.HasKey("sound")) 
			PlayerPrefs.SetInt("sound", 1);

		if (!PlayerPrefs.HasKey("scores")) 
			PlayerPrefs.SetInt("scores", 0);

		if (!PlayerPrefs.HasKey("levelCurrent")) 
			PlayerPrefs.SetInt("levelCurrent", 0);

		currentlvl = PlayerPrefs.GetInt("levelCurrent");

		isBye1 = PlayerPrefs.HasKey("isBye1") ? PlayerPrefs.GetInt("isBye1") : 0;
		isBye = PlayerPrefs.HasKey("isBye") ? PlayerPrefs.GetInt("isBye") : 0;

        // sndClick needs at least 5 entries. Index 4 plays on load, and Wind uses index 2.
        Instance.sndClick[4].Play();
		
		ads_count = PlayerPrefs.GetInt("ads");
		// ListPapers gets MaxCol empty slots, and DestroyPaper indexes into them.
		ListPapers = new GameObject[MaxCol];
		
		bestscore = PlayerPrefs.GetInt("bestscore" + currentlvl.ToString(), 0);

		// включение/выключение музыки
		CameraAudioListener.enabled = PlayerPrefs.GetInt("sound") == 1 ? true : false;
		
		// если первый запуск игры
		if (PlayerPrefs.GetInt("first launch", 1) == 1)
		{
			PlayerPrefs.SetInt("first launch", 0);
		}
		else
		{
			score = PlayerPrefs.GetInt("gold");
		}

		// выключим невидимые объекты
		for (int i = 0; i < VisibleScene.Length; i++)
		{
			VisibleScene[i].SetActive(false);
		}
	}

	// нажатие на кнопку звука
	public void btnSoundOnOff()
	{
		bool bSoundOn;
		// The toggle state is kept under "sound": 0 turns the listener on and stores 1, anything
		// else turns it off and stores 0.
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			PlayerPrefs.SetInt("sound", 1);
			bSoundOn = true;
			ImageSoundButton.sprite = SoundEnabled;
		}
		else
		{
			PlayerPrefs.SetInt("sound", 0);
			bSoundOn = false;
			ImageSoundButton.sprite = SoundDisabled;
		}
		// Needs an object named "Main Camera" with an AudioListener.
		GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = bSoundOn;
	}

	public void DestroyPaper(int i)
	{
		GameObject.DestroyObject(ListPapers[i]);
	}

	public void LoadCart()
	{
		LoseOptions.SetActive(false); 
		PopupShop.SetActive(true);
	}


	/// <summary>
	/// Runs before Start, which reads the level and purchase keys.
	/// </summary>
	void Awake()
	{
		PlayerPrefsLoad();
	}
	
	void Update()
	{

		// Uses unscaled time, so the countdown keeps going at timeScale 0 unless isTime is false.
		if (isTime)	
			time = time - Time.unscaledDeltaTime;
		
		times.text = "Time: " + time.ToString("F0");
		
		// Если не набрал очки
		if (time < 0 && balls < ballXP)
		{
			LoseOptions.SetActive(true);
			time = 0;
		}
		else if (time > 0 && balls < ballXP)
		{
			LoseOptions.SetActive(false);
		}
		
		// Если набрал очки
		if ( (time < 0 && balls >= ballXP) || (time > 0 && balls >= ballXP) )
		{
			NextLevelMenu.SetActive(true);
			time = 0;
		}


		ftimer += Time.unscaledDeltaTime;
		
		scores.text = " " + score1.ToString();
		scores2.text = " " + score1.ToString();
		LoseScore.text = " " + score1.ToString();
		
		winScores.text = " " + score1.ToString();
		
		// Shows progress toward the target, e.g. "3/5" for 3 hits out of 5.
		ball.text = balls.ToString() + "/" + ballXP.ToString() ;
	}
}
