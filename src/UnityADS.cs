using UnityEngine;
using UnityEngine.UI;
public class UnityADS : MonoBehaviour {
	
	private GameObject DeathColl;
	private int DGCollCaunt;
	
	void Start () {
		// DeathColl is null when no object carries the DeathColl tag.
		DeathColl = GameObject.FindGameObjectWithTag("DeathColl");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
