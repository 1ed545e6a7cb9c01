/*
 * Shows quantumCount in the "Quants" text each frame after updates, also copying it to
 * GreenPlasmaMesh's LevelStat when that object exists.
 */
using UnityEngine.UI;
using UnityEngine;

public class Rewards : MonoBehaviour {

    public int quantumCount;
    Text Count;
    public LevelStat Finished;
    public bool finished;

    public GameObject[] Quants;

	// Use this for initialization
	void Start () {

        Quants = GameObject.FindGameObjectsWithTag("infoQuantum");
        Count = GameObject.Find("Quants").GetComponent<Text>();

        if(GameObject.Find("GreenPlasmaMesh") != null)
        {
            Finished = GameObject.Find("GreenPlasmaMesh").GetComponent<LevelStat>();
        }


    }
	
	// Update is called once per frame
	void LateUpdate () {

        Count.text = quantumCount.ToString();
        // Null when GreenPlasmaMesh was missing at Start, so nothing is copied.
        if (Finished != null)
        {
            Finished.QuantumCount.text = Count.text;
        }

	}
}
