/*
 * Reports two one-time achievements, at the first quantum and at ten. It uses the quantum count
 * read from PlayerPrefs once at Start and marks each achievement with its own PlayerPrefs key.
 */
using UnityEngine;

public class Achivments : MonoBehaviour {

	public int quantsCount;
	public string FirstQuantum, TheInfinity, QuantumsX10, Level5, Level10, FirstBlood;

	// Use this for initialization
	void Start () {
		quantsCount = PlayerPrefs.GetInt ("QuantumCount");
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// The key is set even when no user is signed in, so a run without sign-in never reports
		// this achievement later.
		if (quantsCount > 0 && !PlayerPrefs.HasKey ("FirstQuantum")) {
			if (Social.localUser.authenticated) {
				Social.ReportProgress (FirstQuantum, 100, (bool success) => {});
			}
			PlayerPrefs.SetString ("FirstQuantum", "T");
		} 
		if (quantsCount >= 10 && !PlayerPrefs.HasKey ("QuantumsX10")) {
			if (Social.localUser.authenticated) {
				Social.ReportProgress (QuantumsX10, 100, (bool success) => {});
			}
			PlayerPrefs.SetString ("QuantumsX10", "T");
		}
	}
}
