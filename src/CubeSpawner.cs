using UnityEngine;

public class CubeSpawner : MonoBehaviour {
	public Transform cube;
	public bool create;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (create) {
			// The spawner reference is set on the prefab before Instantiate, so each clone carries
			// the same reference.
			Cube refCubeClone = cube.GetComponent<Cube> ();
			refCubeClone.spawn = this;

			Instantiate (cube, transform.position, transform.rotation);
			create = false;
		}
	}
}
