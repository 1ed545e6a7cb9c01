using UnityEngine;

public class ParticleController : MonoBehaviour 
{
    public GameObject dot;
    public GameObject square;

    // Use this for initialization
    void Start () 
	{ 
		// GameObject.Find returns only active objects, so both must be active when this runs.
		dot = GameObject.Find("Dot");//ссылка на обьект Dot
		square = GameObject.Find("Square");//ссылка на обьект Square

		// An unset Quality reads as 0, which also hides both objects.
		if(PlayerPrefs.GetInt("Quality")<2)//проверка качества
		{
			dot.SetActive(false);//выключает обьект Dot
			square.SetActive(false);//выключает обьект Square
		}
		else//иначе 
		{
			dot.SetActive(true);//включает обьект Dot
			square.SetActive(true);//включает обьект Square
		}
	}

    // Update is called once per frame
    void Update () {
		
	}
}
