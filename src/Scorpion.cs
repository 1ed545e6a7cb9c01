/*
 * Runs the boss, whose Health PlayerAttack lowers. Each frame it turns to face the player and
 * starts an attack when the player is within AttackDist, pulsing its emission by state. At zero
 * Health it plays its death animation and enables World1Win on the WhenWin object.
 */
using UnityEngine;

public class Scorpion : MonoBehaviour {

	public NavMeshAgent nav;
	public Transform Player;
	public Transform enemy;
	private Transform curPoint;
	public Transform[] wayPoint;
	public Material EnenyMat;
	public Color enemyCol;
	public Animator anim;
	private float Timer, Distance;
	public float MinDist, AttackDist;
	public int Health;
	public bool Noticed;
	private int rndPoint;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Timer > 0) {
			Timer -= Time.deltaTime;
		}

		Distance = Vector3.Distance(this.transform.position, Player.position);

		if (Health <= 0) {
			World1Win victory = GameObject.Find ("WhenWin").GetComponent<World1Win> ();
			anim.SetBool ("Death", true);
			victory.enabled = true;
			// Disabling itself stops Update, so the death branch runs only once.
			enabled = false;
		} else {
			if (Distance < MinDist) {
				Noticed = true;
			} else {
				Noticed = false;
			}


			// The target keeps the enemy's own height, so the boss turns only around the vertical
			// axis.
			Vector3 targetPos = new Vector3 (Player.transform.position.x, enemy.transform.position.y, Player.transform.position.z);
			enemy.transform.LookAt(targetPos);

			if (Noticed) {
				// An attack starts only when the cooldown is over and the Attack flag is clear.
				// That flag is cleared only in the not-noticed branch.
				if (Timer <= 0 && Distance < AttackDist && !anim.GetBool("Attack")) {
					int AttackC = Random.RandomRange (0, 2);
					anim.SetBool ("Attack", true);
					Timer = 4f;
				} else if (Timer > 0) {
					float red = Mathf.PingPong (Time.time, 0.5f);
					Color EnemyColor = Color.white;
					Color c = EnemyColor * Mathf.Sin(red) * 1.7f;
					EnenyMat.SetColor ("_EmissionColor", c);
				}
			} else {
				if (Timer <= 0) {
					Timer = Random.Range (.5f, 3);
					anim.SetBool ("Attack", false);
				}
				float red = Mathf.PingPong (Time.time, 1.5f);
				Color EnemyColor = Color.grey;
				Color c = EnemyColor * Mathf.Sin(red);
				EnenyMat.SetColor ("_EmissionColor", c);
			}

		}
		enemy.position = this.transform.position ;
	}
}
