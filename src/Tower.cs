/*
 * Rotates a spawner toward the player and, each time a countdown passes zero, fires a bullet if
 * the trigger callbacks have flagged the player inside; Update reads and clears the playerInTrig
 * flag they set.
 */
using UnityEngine;

public class Tower : MonoBehaviour
{
    public GameObject BulletPrefab;
    public GameObject Player1;
    public GameObject BulletSpawner;
    public Transform myTransform;
    private float Timer;

    public float bulletSpawnerRotationSpeed;

    public float timeOut;
    public int bulletSpeed;
    public bool playerInTrig;
    public bool IsPreemption;

    public AudioClip attack;

    // Start is called before the first frame update
    void Start()
    {
        // The first shot check comes one second after start; later ones come every timeOut
        // seconds.
        Timer = 1f;
        Player1 = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }


        // The lerp factor is deltaTime times speed, e.g. 60 fps and speed 6 gives a 0.1 step
        // toward the target each frame.
        BulletSpawner.transform.rotation = Quaternion.Lerp(BulletSpawner.transform.rotation, Quaternion.LookRotation(Player1.transform.position - BulletSpawner.transform.position), Time.deltaTime * bulletSpawnerRotationSpeed);

        if (Timer < 0)
        {
            Timer = timeOut;

            if (playerInTrig)
            {
                GameObject cloneobj = Instantiate(BulletPrefab, myTransform.TransformPoint(0, 0, 0.5f), myTransform.rotation);
                cloneobj.GetComponent<Rigidbody>().AddForce(myTransform.forward * bulletSpeed, ForceMode.Impulse);
                GetComponent<AudioSource>().PlayOneShot(attack);

                // Cleared so that a later shot needs OnTriggerStay to report the player again.
                playerInTrig = false;
            }
        }
    }

    void OnTriggerStay(Collider player)
    {
        if (player.CompareTag("Player"))
        {
            playerInTrig = true;
        }
    }

    void OnTriggerExit(Collider player)
    {
        if (player.CompareTag("Player"))
        {
            playerInTrig = false;
        }
    }
}
