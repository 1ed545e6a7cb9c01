using UnityEngine;
using UnityEngine.UI;

public class PlayerAttack : MonoBehaviour {
	public GameObject ShockWave, Enemy;
	public GameObject[] Quantums;
	public Image AttaclBtn;
	public LevelStat Quants;
	public Scorpion EnemyScript;
	public float Distance;
	private float Timer;
	public int EnergyQuants;
	private int Energy = 0;
	private bool isPlayed, WaveAppeared;
	public Animator EnemyAnim;
	public AudioClip AttackFX, EmptyFX;

	// Use this for initialization
	void Start () {
		// The objects are found before they are deactivated, because a tag search skips inactive
		// objects.
		Quantums = GameObject.FindGameObjectsWithTag ("infoQuantum");
		for (int i = 0; i < Quantums.Length; i++) {
			Quantums [i].SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Timer > 0) {
			Timer -= Time.deltaTime;
		}
		
		Distance = Vector3.Distance (transform.position, Enemy.transform.position);

		if (!GetComponent<AudioSource> ().isPlaying) {
			isPlayed = false;
		}

		if (WaveAppeared == true && Quants.Quantums >= EnergyQuants) {
			// Damage and spending happen only within 2.5 units of a live boss. The wave and its
			// sound are still produced out of range.
			if (Distance < 2.5f && EnemyScript.Health > 0) {
				// Снижаем здоровье босса на 1
					EnemyScript.Health--;
				// Тратим кванты
					Quants.Quantums -= EnergyQuants;
					// Quanta are taken from both counters, so they drop together.
					Quants.AllQuantums -= EnergyQuants;
				// Сообщает текст что мы нанесли ущерб боссу
					Quantums [EnemyScript.Health].SetActive (true);
				// Анимация удара
					EnemyAnim.SetBool ("Damage", true);
			} 
			// Воспроизводим анимацию атаки, а так же создаем из префаба Shock-Wave
			GetComponent<AudioSource>().PlayOneShot(AttackFX);
			// WaveAppeared is cleared, so one Attack call gives one wave.
			Instantiate (ShockWave, transform.position, new Quaternion (0f, 90f, 90f, 0f));
			WaveAppeared = false;
		}
		else if(Quants.Quantums >= EnergyQuants && isPlayed){
			GetComponent<AudioSource>().PlayOneShot(EmptyFX);
		}
	}

	public void Attack() {
			// Attack only raises a flag; Update checks the quanta again and does the work.
			if (Quants.Quantums >= EnergyQuants) {
				WaveAppeared = true;
			}
	}
}
