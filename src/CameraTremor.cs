/*
 * Shakes a camera by moving it to a random nearby point and holding it there for a random time.
 */
using UnityEngine;

public class CameraTremor : MonoBehaviour {
	public Transform Camera;
	public float Amplitude;
	public float MaxTime;
	private float randX,randY,randZ;
	public float randTime = 0.2f;


	// Используется для инициализации
	void Start () {
		randX = Camera.position.x;
		randY = Camera.position.y;
		randZ = Camera.position.z;
	}
	
	// Используется для обновления 
	void Update () {
		if (randTime > 0f) {
			randTime -= Time.deltaTime;
		}
		// Each new point is offset from where the camera is now, not from its start, so shakes can
		// drift. Each hold lasts 0.1 to MaxTime seconds.
		if (randTime <= 0) {
			randX = Random.Range (-Amplitude, Amplitude) + Camera.position.x;
			randY = Random.Range (-Amplitude, Amplitude) + Camera.position.y;
			randZ = Random.Range (-Amplitude, Amplitude) + Camera.position.z;
			randTime = Random.Range (.1f, MaxTime);
		} else {
			Camera.position = new Vector3(randX,randY,randZ);
		}
	}
}
