/*
 * Forwards replay to the InGameMenu instance, resetting level, XP target and timer.
 */
using UnityEngine;

public class Remove : MonoBehaviour {
	
	public void replay()
	{
		InGameMenu.Instance.ReplayGame ();
	}

}
