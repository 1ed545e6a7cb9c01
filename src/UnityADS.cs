using UnityEngine;
using UnityEngine.UI;
public class UnityADS : MonoBehaviour {
	
	private GameObject BG;
	private int DGCollCaunt;
	
	void Start () {
		// BG is null when no object carries the DeathColl tag.
		BG = GameObject.FindGameObjectWithTag("DeathColl");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
