/*
 * Keeps a touch pad Image reference; Start and LateUpdate do nothing.
 */
using UnityEngine;
using UnityEngine.UI;


public class TouchPadSize : MonoBehaviour {

	public Image TouchPad;
	
	void Start () {
		

	}

	void LateUpdate () {
	}
}
