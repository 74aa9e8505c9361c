/*
 * Scrolls this layer opposite to the tracked body's motion. Each axis moves at speed per second
 * while that axis's velocity exceeds 0.1 in magnitude, and vertical movement is further scaled by
 * ystep.
 */
using UnityEngine;

public class Parallex : MonoBehaviour
{
    public Rigidbody2D _placeholder;
    public float speed;
    public float ystep;
    Vector2 movementdir;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // movementdir keeps its last sign between frames; a velocity within ±0.1 leaves it
        // unchanged and also skips the matching Translate below.
        if(_placeholder.velocity.x>0.1)
        {
            movementdir.x=-1;
        }
        if (_placeholder.velocity.x<-0.1)
        {
            movementdir.x=1;
        }
        if(_placeholder.velocity.y>0.1)
        {
            movementdir.y=-1;
        }
        if (_placeholder.velocity.y<-0.1)
        {
            movementdir.y=1;
        }
        float movementspeedx=speed*Time.deltaTime;

        if(_placeholder.velocity.x<-0.1 ||_placeholder.velocity.x>0.1)
        {
            transform.Translate(new Vector3(movementdir.x,0f,0f)*movementspeedx);
        }
        if(_placeholder.velocity.y<-0.1 ||_placeholder.velocity.y>0.1)
        {
            transform.Translate(new Vector3(0f,movementdir.y*ystep,0f)*movementspeedx);
        }
        
    }
}
