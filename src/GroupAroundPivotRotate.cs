using UnityEngine;

/// <summary>
/// Start and Update do nothing; only the two fields hold data.
/// </summary>
public class GroupAroundPivotRotate : MonoBehaviour {
	public Transform groupe;
	public bool active;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
