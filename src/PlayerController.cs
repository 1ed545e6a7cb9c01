using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour {
	
	// Способствует ускорению
	public float speed;

	public Transform CameraPivot;

	private Rigidbody rb;

	// Используется для инициализации
	void Start (){
		rb = GetComponent<Rigidbody>();
	}

	// Используется с постоянной частотой
	void FixedUpdate (){
		// Строчка перевода по горизонтали
		var moveHorizontal = Input.GetAxis ("Horizontal");

		// Строчка перевода по вертикали
		var moveVertical = Input.GetAxis ("Vertical");

		// Строчка перевода мобильного устройства по горизонтали
		var mH = CrossPlatformInputManager.GetAxis ("Horizontal");

		// Строчка перевода мобильного устройства по вертикали
		var mV = CrossPlatformInputManager.GetAxis ("Vertical");

		// Запись полученного значения Х в хранилище PC
		var movement = new Vector3 (moveHorizontal, 0.0f, moveVertical);

		// Запись полученного значения Х в хранилище мобильного устройства
		var mR = new Vector3 (mH, 0.0f, mV);

		// Проверка, если ускорение игрока меньше либо равно 0 
		if (speed <= 0) {
			speed += speed;
		}

		// Запишем координаты вращения камеры в переменные
		Vector3 direction = CameraPivot.TransformDirection(moveHorizontal,-moveVertical,0f);
		Vector3 mobileDirection = CameraPivot.TransformDirection (mH, -mV, 0f);

		// Передаем координаты игроку для вычисления ускорения
		rb.AddForce (direction * speed);
		// Keyboard and mobile forces are both added each fixed step, so using both at once sums
		// the push.
		rb.AddForce (mobileDirection * speed);
    }
}
