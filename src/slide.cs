/*
 * Turns a pointer drag into a push on the player: began stores the start position unless restart
 * is set, and end measures the drag and, only if it moved upward on screen, passes it to
 * PlayerController with a strength of drag length divided by force_coeff.
 */
using UnityEngine;

public class slide : MonoBehaviour {

    [HideInInspector]
    public Vector3 direction;
    [HideInInspector]
    public float swipeValue;
    [HideInInspector]
    public Touch touch;
    public int force_coeff;
    [HideInInspector]
    public GameObject restartbutton;
    Vector3 startPos;
    [HideInInspector]
    public bool restart;
    private static slide _instance;

    public static slide Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<slide>();
            }

            return _instance;
        }
    }
    public void began()
    {
        if (!restart)
            startPos = Input.mousePosition;
    }

    public void end()
    {

        swipeValue = (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0) - new Vector3(startPos.x, startPos.y, 0)).magnitude;

        direction = (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0) - new Vector3(startPos.x, startPos.y, 0));
        // Copies the vertical drag into z as well, so a drag of (30, 80) becomes (30, 80, 80).
        direction = direction + new Vector3(0, 0, direction.y);
        if (direction.y > 0)
        {
            PlayerController.Instance.addforce(direction, swipeValue / force_coeff);
            InGameMenu.Instance.DontTouch.SetActive(true);
            restart = false;
        }
    }
    
    public void Update () {
        
	}
} 
