/*
 * Counts Life down each frame and destroys the object once Life drops below zero.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	public bool IsUnscaledTimer;
	
	public float Life = 1;
	
	void Update () 
	{
		if (IsUnscaledTimer)
			Life = Life - Time.unscaledDeltaTime;
		else
		    Life=Life-Time.deltaTime;

		if(Life < 0)
			Destroy(gameObject);
	}
}
