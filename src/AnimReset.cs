/*
 * Gives a boss parameterless methods that play attack clips, clear the Attack and Damage Animator
 * flags and apply a hit. Attack pushes nearby rigidbodies away unless the shield is up, then drops
 * three adjacent platform pieces and plays a random impact clip.
 */
using UnityEngine;

public class AnimReset : MonoBehaviour {
	private Animator anim;
	public float radius;
	private float force;
	public float MinFocre, MaxFocre;
	public Transform AttackPoint;
	public GameObject[] PlatformParts;
	public AudioClip shieldFX;
	public AudioClip[] AttackFX, PlatformHitsFX;
	public Shield shieldActive;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		PlatformParts = GameObject.FindGameObjectsWithTag ("BossPlatform");
		// Needs an object named Shield with a Shield component, whose active flag Attack reads on
		// every hit.
		shieldActive = GameObject.Find("Shield").GetComponent<Shield>();
	}

	private void AttackFX1 () {
		GetComponent<AudioSource> ().PlayOneShot (AttackFX[0]);
	}

	private void AttackFX2 () {
		GetComponent<AudioSource> ().PlayOneShot (AttackFX[1]);
	}

	private void AttackFX3 () {
		GetComponent<AudioSource> ().PlayOneShot (AttackFX[2]);
	}

	private void AttackReset () {
		anim.SetBool ("Attack", false);
	}

	private void DamageReset () {
		anim.SetBool ("Damage", false);
	}

	private void Attack () {
		if (shieldActive.active == false) {
			// Each collider in the sphere gets its own random force between MinFocre and MaxFocre,
			// and colliders without a Rigidbody are skipped.
			Collider[] hitColliders = Physics.OverlapSphere (AttackPoint.position, radius);
			foreach (Collider hit in hitColliders) {
				force = Random.Range (MinFocre, MaxFocre);
				if (hit && hit.GetComponent<Rigidbody> ()) {
					hit.GetComponent<Rigidbody> ().AddExplosionForce (force, AttackPoint.position, radius, 1, ForceMode.Impulse);
				}
			}
		} 
		// Integer Random.Range excludes its upper bound, so the start index is at most Length - 3
		// and tmpPlatform + 2 stays in range. With 10 parts it is 0 to 7, touching up to index 9,
		// so at least three parts are needed.
		int tmpPlatform = Random.Range (0, PlatformParts.Length - 2);
		// Making each piece non-kinematic, gravity-driven and convex lets it fall as a physics
		// body, and this runs whether or not the shield blocked the push.
		PlatformParts [tmpPlatform].GetComponent<Rigidbody> ().isKinematic = false;
		PlatformParts [tmpPlatform].GetComponent<Rigidbody> ().useGravity = true;
		PlatformParts [tmpPlatform].GetComponent<MeshCollider> ().convex = true;
		PlatformParts [tmpPlatform+1].GetComponent<Rigidbody> ().isKinematic = false;
		PlatformParts [tmpPlatform+1].GetComponent<Rigidbody> ().useGravity = true;
		PlatformParts [tmpPlatform+1].GetComponent<MeshCollider> ().convex = true;
		PlatformParts [tmpPlatform+2].GetComponent<Rigidbody> ().isKinematic = false;
		PlatformParts [tmpPlatform+2].GetComponent<Rigidbody> ().useGravity = true;
		PlatformParts [tmpPlatform+2].GetComponent<MeshCollider> ().convex = true;
		int hitFX = Random.Range (0, PlatformHitsFX.Length);
		AudioSource.PlayClipAtPoint (PlatformHitsFX[hitFX], transform.position);
	}
}
