/*
 * Binds a sensitivity slider and label to the CameraSensitivity PlayerPrefs float, with 3 as the
 * default when nothing is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSensitivity : MonoBehaviour {

	public Text SenLbl;
	public Slider SenSlider;

	void Start () {
		if (PlayerPrefs.HasKey("CameraSensitivity")!= true)
		{
			SenLbl.text = "3";
			SenSlider.value = 3f;
		}
		else
		{
			SenSlider.value = PlayerPrefs.GetFloat("CameraSensitivity");
			SenLbl.text = string.Format("{0:0.##}", PlayerPrefs.GetFloat("CameraSensitivity"));
		}
	}
	
	// Используется для обновления
	void LateUpdate () 
	{
		// The label is read before the slider is saved, so it shows the value stored on the
		// previous frame.
		SenLbl.text = string.Format("{0:0.##}", PlayerPrefs.GetFloat("CameraSensitivity"));
		PlayerPrefs.SetFloat("CameraSensitivity",SenSlider.value);
	}
}
