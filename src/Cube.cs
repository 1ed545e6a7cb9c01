/*
 * A spawned cube that asks its spawner for a replacement when it hits a death trigger, and rides
 * moving platforms by parenting to them.
 */
using UnityEngine;

public class Cube : MonoBehaviour {
	public CubeSpawner spawn;

	void Start () {
	}
	

	void LateUpdate () {

	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("DeathColl")) {
			spawn.create = true;
			Destroy (gameObject);
		}
		if (obj.CompareTag ("MovePlatform")) {
			transform.parent = obj.transform;
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("MovePlatform")) {
			transform.parent = null;
		}
	}
}
