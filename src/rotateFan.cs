using UnityEngine;

public class rotateFan : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Spins at WindValue × 400 degrees per second around the local X axis. For example, 1.5
		// gives 600°/s.
		transform.Rotate(new Vector3(10,0,0), Wind.Instance.WindValue*400*Time.deltaTime);
	} //Постоянно крутим вентилятор со скоростью, заданной ветром
}
