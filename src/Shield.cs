/*
 * Keeps a spinning shield mesh on the player while active and hides it otherwise; Attack pushes
 * nearby rigidbodies outward with a random force and plays a sound.
 */
using UnityEngine;

public class Shield : MonoBehaviour {

    public Transform player;
    public bool active;
    public float radius, force;
    public AudioClip shieldFX;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
        if(active == true)
        {
            transform.position = player.transform.position;

            // Turns one degree per frame, so spin speed depends on frame rate.
            transform.Rotate(0, 1, 0);
            GetComponent<MeshRenderer>().enabled = true;
        }

        if(active == false)
        {
            GetComponent<MeshRenderer>().enabled = false;
        }

	}

    void Attack()
    {
        Collider[] col = Physics.OverlapSphere(this.transform.position, radius);

        foreach (Collider near in col)
        {
            // Integer Range overload: force is 5 to 9, rerolled for each collider.
            force = Random.Range(5, 10);
            if (near && near.GetComponent<Rigidbody>())
            {
               near.GetComponent<Rigidbody>().AddExplosionForce(force, transform.position, radius, 3);
            }
        }

        AudioSource.PlayClipAtPoint(shieldFX, transform.position);
    }
}
