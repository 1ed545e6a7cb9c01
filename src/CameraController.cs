using UnityEngine;

public class CameraController : MonoBehaviour {

	public GameObject CameraPivot;

	// Указывает расстояние от объекта
	private Vector3 offcet ;

	// Используется для инициализации
	void Start () {
		// The offset is captured once, so the camera keeps its scene distance and follows the
		// pivot without rotating.
		offcet = transform.position - CameraPivot.transform.position; 
	}
	
	void Update () {
		transform.position = CameraPivot.transform.position + offcet;
	}
}
