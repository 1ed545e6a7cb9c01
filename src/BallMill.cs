using UnityEngine;

public class BallMill : MonoBehaviour {
	public float X = 0f;
	public float Y;
	public float Z = 0f;

	// Используется для инициализации
	void Start () {
	
	}
	
	// Используется для обновления
	void Update () {
		// The angles are applied every frame and not scaled by deltaTime, so the spin speed
		// follows the frame rate.
		gameObject.transform.Rotate (X, Y, Z);
	}
}
