using UnityEngine;
using UnityEngine.UI;

public class FakeLoading : MonoBehaviour {

	private float percent;
		private float time=0; //время для счетчика
		private float speed; //скорость загрузки
		private float fs; //время до пересчета скорости


	public float FakeLoadingTime = 3;
	// Элементы интерфейса
	public Image ProgressBar;
	public Text Progress;

	void Awake()
	{
		time = 0; //устанавливаем время в 0. На случай если нам нужно вернуться в логотипы
	}

	void Update()
	{


		// fs grows at a random rate, so speed is re-rolled after roughly 0.67 to 4 seconds.
		fs = fs + Time.deltaTime*UnityEngine.Random.Range(0.25f,1.5f); // изменяем время для проверки скорости
		if (fs>1) // если время ожидания превысило 1 секунду, 
		{
			// speed starts at 0, so the bar stays still until the first re-roll.
			speed = UnityEngine.Random.Range(0.1f,3f); //пересчитываем скорость
			fs = 0; // и обнуляем проверочное время
		}
		time=time+Time.deltaTime*speed; // увеличиваем время с учетом скорости


		// percent is not clamped. For example, time 3.1 with FakeLoadingTime 3 shows 103% on the
		// last frame.
		percent = time / FakeLoadingTime;

		ProgressBar.fillAmount = percent; //заполняем полошу прогресса
		Progress.text = "LOADING..."+((int)(100*percent)).ToString()+"%"; // пишем текст с числом загрузки

		if (time > FakeLoadingTime) // если время истекло, загружаем главное меню
			Application.LoadLevel("Menu");
	}
}
