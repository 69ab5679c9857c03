using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks one random wind per scene and shows the matching fan, stream object and value text.
/// </summary>
public class Wind : MonoBehaviour

{
	public int WindDirection; //Задаём направление воздушного потока с помощью целочисленной переменной
	public float WindValue; //Задаём значения воздушного потока с помощью вещественной переменной
	
	public bool changewind=false; //Переменная, по которой определяем, сменилось ли направление воздушного потока

	//-----------
	public GameObject fanLeft; // Вентилятор, который распологается на левой стороне
	public GameObject fanRight; // Вентилятор, который распологается на правой стороне
	public GameObject WindLeft; // Задаём виртуальные потоки воздуха с левой стороны
	public GameObject WindRight; // Задаём виртуальные потоки воздуха с правой стороны


	private static Wind _instance;
    public static Wind Instance 
	{
		get
		{
			if (_instance == null)
			{
				  _instance = GameObject.FindObjectOfType<Wind>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The wind is chosen once when the scene starts; calling setWind again re-rolls it.
	/// </summary>
	void Start () //Выполняется единожды при запуске сцены
	{
		setWind();

	}

	public void setWind() //Функция для выбора направления воздушных потоков
	{
		// The integer Range excludes its upper bound, so the result is -1, 0 or 1.
		WindDirection=UnityEngine.Random.Range (-1,2); //Направление воздушного потока определяяемся рандомно. Существует 3 возможных направления: -1 (влево), 0 (без направления) и 1 (вправо)
		// The float Range includes both ends, 0 to 1.5. A side can still be shown with a value
		// near 0 and an almost still fan.
		WindValue=UnityEngine.Random.Range (0, 1.5f);// Задаём рандомное значение воздушного потока в промежутке от 0 до 1.5

		if (WindDirection == -1) //Если направление равно -1
		{
			// Включается SFX воздушного потока, вентилятор и текст воздушного потока с левой стороны
			InGameMenu.Instance.sndClick[2].Play();
			fanLeft.SetActive(true);
			fanRight.SetActive(false);
			WindLeft.SetActive(true);
			WindRight.SetActive(false);
			// The text shows the raw float, e.g. "0.8734521", without rounding.
			WindLeft.GetComponentInChildren<Text>().text = WindValue.ToString();
	}
		
		if (WindDirection == 1) //Если направление равно 1
		{
			// Включается SFX воздушного потока, вентилятор и текст воздушного потока с правой стороны
			InGameMenu.Instance.sndClick[2].Play();
			fanLeft.SetActive(false);
			fanRight.SetActive(true);
			WindLeft.SetActive(false);
			WindRight.SetActive(true);
			WindRight.GetComponentInChildren<Text>().text = WindValue.ToString();
		}
		
		
		if (WindDirection == 0) //Если ветра нет
		{   // Выключается SFX ветра, выключается текст и визуальные потоки воздуха

			// Needs an InGameMenu with at least 3 sounds. Index 2 is the wind sound shared by both
			// sides.
			InGameMenu.Instance.sndClick[2].Stop();
			fanLeft.SetActive(false);
			fanRight.SetActive(false);
			WindLeft.SetActive(false);
			WindRight.SetActive(false);
		}

		changewind = false; //Сбрасываем флаг смены направления
	}

	void Update ()
	{
	}
	
}
