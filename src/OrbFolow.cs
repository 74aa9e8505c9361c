using UnityEngine;

public class OrbFolow : MonoBehaviour
{
    public Transform _placeholder;
    public float rotation;
    public float speed;
    float spin;
    // Start is called before the first frame update
    void Start()
    {
        spin=0;
    }

    // Update is called once per frame
    void Update()
    {
        // Adds rotation degrees every frame, independent of Time.deltaTime.
        spin+=rotation;
        float movementspeed=speed*Time.deltaTime;
        // Moves at most speed units per second and never overshoots the target.
        transform.position=Vector2.MoveTowards(transform.position,_placeholder.transform.position,movementspeed);
        transform.rotation=Quaternion.Euler(0f,0f,spin);
        if (spin==360)
        {
            spin=0;
        }
    }
}
