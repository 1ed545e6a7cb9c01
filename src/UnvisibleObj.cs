/*
 * Keeps a set of objects hidden until a Player-tagged collider enters this trigger, then hides
 * them again when it leaves. OnlyMesh picks between toggling each object's MeshRenderer and
 * deactivating the whole object. The playerInTrigg flag is set on enter and cleared on exit, and
 * it stops an Enemy leaving from hiding the objects while the player is inside.
 */
using UnityEngine;

public class UnvisibleObj : MonoBehaviour
{
    public GameObject[] obj;
    public bool OnlyMesh;

    bool playerInTrigg;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (OnlyMesh == true)
            {
                // Mesh mode needs a MeshRenderer on every listed object, and the objects
                // themselves stay active.
                obj[i].GetComponent<MeshRenderer>().enabled = false;
            }
            else
            {
                obj[i].SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            playerInTrigg = true;
            for (int i = 0; i < obj.Length; i++)
            {
                if (OnlyMesh == true)
                {
                    obj[i].GetComponent<MeshRenderer>().enabled = true;
                }
                else
                {
                    obj[i].SetActive(true);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            // Enemy exits hide the objects only when no player is in the trigger.
            if (!playerInTrigg)
            {
                for (int i = 0; i < obj.Length; i++)
                {
                    if (OnlyMesh == true)
                    {
                        obj[i].GetComponent<MeshRenderer>().enabled = false;
                    }
                    else
                    {
                        obj[i].SetActive(false);
                    }
                }
            }
        }

        if (other.CompareTag("Player"))
        {

            playerInTrigg = false;
            for (int n = 0; n < obj.Length; n++)
            {
                if (OnlyMesh == true)
                {
                    obj[n].GetComponent<MeshRenderer>().enabled = false;
                }
                else
                {
                    obj[n].SetActive(false);
                }
            }
        }
    }
}
