using UnityEngine;

/// <summary>
/// The paper the player throws. It rests where the scene put it until a swipe throws it; landing in
/// the basket's trigger counts a hit for InGameMenu.
/// </summary>
public class PlayerController : MonoBehaviour {

	private Vector3 startPos; // начальное положение бумаги
	private Rigidbody body;

	private static PlayerController _instance;
    public static PlayerController Instance 
	{
		get
		{
			if (_instance == null)
			{
				  _instance = GameObject.FindObjectOfType<PlayerController>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		body = GetComponent<Rigidbody>();
		startPos = transform.position;
	}

	// Бросок бумаги с заданной силой
	public void addforce(Vector3 direction, float force)
	{
		body.isKinematic = false;
		body.AddForce(direction * force);
	}

	// Вернуть бумагу на начальную позицию
	public void Replay()
	{
		body.isKinematic = true;
		body.velocity = Vector3.zero;
		transform.position = startPos;
		InGameMenu.Instance.DontTouch.SetActive(false);
	}

	// Попадание в корзину
	void OnTriggerEnter(Collider other)
	{
		InGameMenu.Instance.balls++;
		InGameMenu.Instance.score1 += InGameMenu.Instance.ScoresForBasket;
	}
}
