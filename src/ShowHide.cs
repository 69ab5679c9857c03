/*
 * Each frame shows btn1 and btn2 while any menu object is active, and hides them otherwise.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour 
{
	public GameObject[] menu;
	public GameObject btn1;
	public GameObject btn2;
	bool b;
	int i;
	
	private void Update()
	{
		b = false;
		foreach(GameObject g in menu)
		{
			if (g.activeSelf) b = true;
		}
		if (b)
		{
			// activeSelf checks skip redundant SetActive calls every frame.
			if (!btn1.activeSelf) btn1.SetActive(true);
			if (!btn2.activeSelf) btn2.SetActive(true);
		}
		else
		{
			if (btn1.activeSelf) btn1.SetActive(false);
			if (btn2.activeSelf) btn2.SetActive(false);
		}
	}
	
}
