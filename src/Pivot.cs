using UnityEngine;

public class Pivot : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before the first Update.
    /// </summary>
    public Transform Player;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copies position only; this object's rotation stays its own.
        transform.position = Player.position;
    }


}
