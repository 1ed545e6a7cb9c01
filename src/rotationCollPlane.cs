using UnityEngine;

public class rotationCollPlane : MonoBehaviour
{
    public GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider Other)
    {
        if(Other)
        {
            // Any collider turns obj 90 degrees about its own up axis; four entries complete a
            // full turn.
            obj.GetComponent<Transform>().Rotate(Vector3.up, 90);
            Debug.Log("Поворот");
        }
    }
}
