using UnityEngine;

/// <summary>
/// Moves the listed objects sideways so the layout follows the screen's aspect ratio compared with
/// the design ratio w:h.
/// </summary>
public class Resizer : MonoBehaviour
{
    public GameObject[] btn;
    private Vector3[] vbtn;

    private float cw; //Текущая ширина экрана
    private float ch; //Текущая высота экрана
    private float ck; //Соотношение сторон текущего экрана
    public float w = 4f; // задайте соотношение сторон разрешения, которые используются, шириной
    public float h = 3f; // и высотой.
    private float k = 1f; //Соотношение сторон вашего разрешения

    /// <summary>
    /// Only x is scaled, and always from the positions stored in Awake, so repeated calls don't add
    /// up. Example: designed for 4:3 but running at 16:9, x is multiplied by 1.778 / 1.333 ≈ 1.33.
    /// </summary>
    public void ResizeGUI(){
        k = w / h;
        //получаем размеры текущего и проектного экранов
        cw = Screen.width;
        ch = Screen.height;
        ck = cw / ch;

        //изменяем положение всех кнопок при изменении размера экрана
        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].transform.position = new Vector3(vbtn[i].x*ck/k,vbtn[i].y,vbtn[i].z);
        }

    }

    /// <summary>
    /// Must run before any ResizeGUI call, because vbtn is filled here.
    /// </summary>
    public void Awake()
    {
        //записываем на хранение начальные позиции каждой кнопки
        vbtn = new Vector3[btn.Length];
        for (int i = 0; i < btn.Length; i++)
        {
            vbtn[i] = btn[i].transform.position;
        }
        ResizeGUI();
    }

    public void Update()
    {
        //для тестирования вызываем по нажатию клавиши
        if (Input.GetKeyDown(KeyCode.U)){ResizeGUI();}
    }
}
