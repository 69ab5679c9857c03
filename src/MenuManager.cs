using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Main-menu controller. It builds the level buttons, opens level selection and toggles sound.
/// </summary>
public class MenuManager : MonoBehaviour {



	// Элементы интерфейса игрового меню
	[Header("GUI")]
	public GameObject PopupMainMenu; // Всплывающее окно - главное меню
	public GameObject PopupLevels; // Всплывающее окно - выбора уровня
	public GameObject PopupOptions; // Всплывающее окно - настроек
	public GameObject TextLoading; // Текст загрузки
	public GameObject TextLoadingLevel; // Текст загрузки уровня
	public Image[] images;

	// Кнопка Звук Вкл/Выкл
	[Header("Кнопка Звук Вкл/Выкл")]
	public Image ImageSoundButton; // картинка нажатия на кнопку звука
	public Sprite SoundEnabled; // спрайт включения звука
	public Sprite SoundDisabled; // спрайт выключения звука

	// Кнопки выбора трёх уровней
	[Header("Кнопки выбора уровня")]
	public GameObject PanelLevels; // панель кнопок выбора уровня
	public GameObject LevelButton; // кнопка выбора уровня
	public LevelButton[] LevelButtons; // кнопка выбора текущего уровня

	// Параметры главной камеры. Камера на кореневом слое всей игры, на неё навешиваются все скрипты игры (количество очков, количество звёзд на каждом уровне, включение и выключение звука и прочее)
	[Header("Главная камера")]
	public Camera CameraMain; // главная камера
	public AudioListener CameraAudioListener; // на главной камере обязательно должен быть слушатель

	// Listed sounds.
	[Header("Звуки")]
	private float ftimer;

	[Header("Игровые параметры")]
	public int LevelMax = 3; // заполнение уровней
	
	private static MenuManager _instance;
    public static MenuManager Instance 
	{
		get
		{
			if (_instance == null)
			{
				  _instance = GameObject.FindObjectOfType<MenuManager>();
			}
			return _instance;
		}
	}
	// Открыть ссылку на что-либо
	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}

	// кнопка Выход из Игры
	public void btnQuit()
	{
		Application.Quit();
	}

	// кнопка Перейти к игре
	public void btnStart()
	{
		Time.timeScale = 1f;

		// With only one level, the selection popup is skipped and level 1 starts straight away.
		if (PlayerPrefs.GetInt("levelMax") == 1)
		{
			PlayerPrefs.SetInt("levelCurrent", 1);
			TextLoading.SetActive(true);
			Application.LoadLevel("Game");
		}
		else
		{
			PopupMainMenu.SetActive(false);
			PopupLevels.SetActive(true);
		}
	}

	// загрузка определенного уровня
	public void btnLevel(int n)
	{
		Debug.Log("<color=yellow><b>Уровень " + n.ToString() + " загружен</b></color>");
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("levelCurrent", n);
		TextLoadingLevel.SetActive(true);
		Application.LoadLevel("Game");
	}

	public void PlayerPrefsLoad()
	{
		// levelMax is rewritten from the inspector on every load, so GameManager's next-level
		// limit always matches LevelMax.
		PlayerPrefs.SetInt("levelMax", LevelMax); // Отвечает за блокировку следующего уровня

		if (!PlayerPrefs.HasKey("sound")) 
			PlayerPrefs.SetInt("sound", 1);

		if (!PlayerPrefs.HasKey("scores")) 
			PlayerPrefs.SetInt("scores", 0);

		if (!PlayerPrefs.HasKey("levelCurrent")) 
			PlayerPrefs.SetInt("levelCurrent", 0);

		// перебор для заполнения заблокированных уровней
		if(LevelMax!=1)
		{
			// Button 1 is the existing template, and buttons 2 to LevelMax are cloned from it. For
			// example, LevelMax 3 gives an array of 3 holding clones for levels 2 and 3.
			LevelButtons=new LevelButton[LevelMax];
			LevelButtons[0]=LevelButton.GetComponent<LevelButton>();
			
			for (int i = 2; i <= LevelMax; i++)
			{
				GameObject g=(GameObject)Instantiate(LevelButton);
				g.transform.parent=PanelLevels.transform;
				g.name="btnLevel"+i.ToString();
				// Takes the second Image under the clone. images must hold at least LevelMax
				// entries.
				g.GetComponentsInChildren<Image>()[1].sprite=images[i-1].sprite;
				g.GetComponent<LevelButton>().LevelNumber=i;
				g.GetComponent<LevelButton>().TextLevelNumber.text=i.ToString();
				g.transform.localScale=new Vector3(0.8f,0.8f,0.8f);//размер кнопки
				LevelButtons[i-1]=g.GetComponent<LevelButton>();//дальнейшие действия с кнопкой
				
				// Levels 3 and up get no number and lose their Button, so they can't be clicked
				// here.
				if(i>=3){
					g.GetComponent<LevelButton>().TextLevelNumber.text=string.Empty;//удаление текста кнопки
					Destroy(g.GetComponent<Button>()); //запретить нажатие на кнопку если не открыто
					
				}
			}
		}

		// включение/выключение музыки
		CameraAudioListener.enabled = PlayerPrefs.GetInt("sound") == 1 ? true : false;
	}

	// нажатие на кнопку звука
	public void btnSoundOnOff()
	{
		bool bSoundOn;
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
		GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = bSoundOn;
	}

	void Awake()
	{
		// Builds the level buttons in Awake, before any Start runs.
		PlayerPrefsLoad();			
	}	
	
	void Update()
	{
		ftimer += Time.unscaledDeltaTime;
	}
}
