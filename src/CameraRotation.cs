using UnityEngine;

public class CameraRotation : MonoBehaviour {
	public Transform CameraPivot;
	private Vector3 CameraAxis;

	
	// указывает что объект сейчас крутиться
	private bool rotating;
    
	// указывает скорость вращения камеры
	public float RotSpeed;

	float rotX ;

	float distanse;

	// Необходимо для сравнения начального положения
	private Touch initialTouch = new Touch();


	// Используется для инициализации
	void Start () {
		// начальное положение камеры по оси Z
		rotX = CameraPivot.transform.eulerAngles.z;
	}
	
	// Используется с постоянной частотой
	void FixedUpdate () {

		// Пошаговый перебор каждого касания
		foreach (Touch touch in Input.touches)
		{
			//если начальное касание началось с экрана
			// Если клавишу только что нажали
			if (touch.phase == TouchPhase.Began)
			{
				// Only the Began touch is stored, so the turn is measured from where the finger
				// first landed. A finger held still away from that point keeps turning.
				initialTouch = touch;
			}

			// когда касание проводилось по поверхности экрана

			//если мы сдвинем палец выше касания считывается координата Х
			else if (touch.phase == TouchPhase.Moved) 
			{
				// Example: start x=500 and now x=400 give 100. With a 0.02 fixed step, rotX drops
				// by 2 degrees each step.
				float difference = initialTouch.position.x - touch.position.x;

				// Поворачиваем камеру в нужную сторону с помошью полученной переменой (разница между началом и окончанием касания)
				rotX -= difference * Time.deltaTime;
				// Передаем значение оси Z около положения камеры
				CameraPivot.transform.eulerAngles = new Vector3(0,0,rotX);
			}

			else if (touch.phase == TouchPhase.Ended) {
				// Прекращаем работу так как тач закончился
				initialTouch = new Touch();
			}
		}
	}
}
