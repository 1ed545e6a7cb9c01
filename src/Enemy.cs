/*
 * Runs a chasing enemy. Within MinDist it follows the player and attacks at close range, otherwise
 * it wanders between random waypoints. An emission pulse shows its state, and at zero Health a
 * DeadEnemy prefab replaces it.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public NavMeshAgent nav;
	public Transform Player;
	public Transform enemy;
	private Transform curPoint;
	public Transform[] wayPoint;
	public Transform DeadEnemy;
	public Material EnenyMat;
	public Color enemyCol;
	public Animator anim;
	public float Timer,Timer2, Distance, MinDist;
	public int Health;
	public bool Noticed;
	private int rndPoint;


	// Use this for initialization
	void Start () {
		rndPoint = Random.Range (0, wayPoint.Length);
		curPoint = wayPoint [rndPoint];
	}
	
	// Update is called once per frame
	void Update () {
		// Timer is the attack cooldown while chasing and the wait before picking a new waypoint
		// while wandering.
		if (Timer > 0) {
			Timer -= Time.deltaTime;
		}
		if (Timer2 > 0) {
			Timer2 -= Time.deltaTime;
		}
		Distance = Vector3.Distance(this.transform.position, Player.position);

		if (Health <= 0) {
			Instantiate (DeadEnemy, transform.position, transform.rotation);
			Destroy (gameObject);
		} else {
			if (Distance < MinDist) {
				Noticed = true;
			} else {
				Noticed = false;
			}

			if (Noticed) {
				nav.SetDestination (Player.position);
				if (Timer <= 0 && Distance < 0.8f && !anim.GetBool("Attack")) {
					anim.SetBool ("Attack", true);
					Timer = 4f;
				} else if (Timer > 0) {
					// PingPong runs from 0 to 0.5, so during the cooldown the white glow peaks
					// near sin(0.5) * 1.7, about 0.82.
					float red = Mathf.PingPong (Time.time, 0.5f);
					Color EnemyColor = Color.white;
					Color c = EnemyColor * Mathf.Sin(red) * 1.7f;
					EnenyMat.SetColor ("_EmissionColor", c);
				}
			} else {
				if (Timer <= 0) {
					rndPoint = Random.Range (0, wayPoint.Length);
					curPoint = wayPoint [rndPoint];
					nav.SetDestination (curPoint.position );
					Timer = Random.Range (.5f, 3);
					anim.SetBool ("Attack", false);
				}
				float red = Mathf.PingPong (Time.time, 1.5f);
				Color EnemyColor = Color.grey;
				Color c = EnemyColor * Mathf.Sin(red);
				EnenyMat.SetColor ("_EmissionColor", c);
			}
		}
		// Keeps the separate enemy transform at this object's position.
		enemy.position = this.transform.position ;
	}
	}
