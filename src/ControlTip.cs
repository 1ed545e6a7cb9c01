/*
 * Fades two control-hint texts once disappearing is set, then disables them and this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlTip : MonoBehaviour {

	public Text CamCtrl;
	public Text JskCtrl;
	public float timer;
	public bool disappearing;
	private Color alphaTr;

	// Используется для инициализации
	void Start () {
		alphaTr = CamCtrl.color;
	}
	
	// Используется для обновления
	void Update () {
		// Alpha drops by 1 per second, and alphaTr ends each pass holding the joystick text's
		// colour, so that alpha decides when the fade stops.
		if (disappearing == true && alphaTr.a > 0) {
			alphaTr = CamCtrl.color;
			alphaTr.a -= Time.deltaTime;
			CamCtrl.color = alphaTr;
			alphaTr = JskCtrl.color;
			alphaTr.a -= Time.deltaTime;
			JskCtrl.color = alphaTr;
		} else if (alphaTr.a <= 0) {
			CamCtrl.enabled = false;
			JskCtrl.enabled = false;
			enabled = false;
		}
	}
}
