/*
 * Runs a respawning icicle. When it hits the player (matched by object name) or the ground, it
 * hides itself, turns kinematic and resets step, and hitting the player also sets the player's
 * _die flag. FixedUpdate then moves it back to its start point, re-enables it after respawn
 * seconds and regrows its scale from 0, switching physics back on once it is full size.
 */
using System.Collections;
using Unity.Mathematics;
using UnityEngine;

public class icicleDeact : MonoBehaviour
{
    Vector3 startpoint;
    public float respawn;
    private float step;
    // Start is called before the first frame update
    void Start()
    {
        // Starting at 1 makes the first FixedUpdate set full scale, so the icicle begins fully
        // grown and dynamic.
        step=1;
        startpoint=transform.position;
    }
    void OnCollisionEnter2D(Collision2D other)
    {   
       
        if(other.gameObject.transform.name=="player")
        {
            _disabler();
            step=0;
            other.gameObject.GetComponent<playervariables>()._die=true;
        }
        if (other.gameObject.transform.tag=="ground")
        {
            _disabler();
            step=0;
        }
        
    }
    IEnumerator spawner()
    {
        transform.position=startpoint;
        yield return new WaitForSeconds(respawn);
        _enabler();

    }
    void _disabler()
    {   
        GetComponent<Rigidbody2D>().isKinematic=true;
        GetComponent<PolygonCollider2D>().enabled=false;
        GetComponent<SpriteRenderer>().enabled=false;
    }
    void _enabler()
        {   
            GetComponent<PolygonCollider2D>().enabled=true;
            GetComponent<SpriteRenderer>().enabled=true;
        }

    void FixedUpdate()
    {
        if(GetComponent<Rigidbody2D>().isKinematic==true)
        {
            StartCoroutine(spawner());
        }
        // step grows by 1 per second, so scale follows it for about 1.1 seconds after a reset and
        // then stays where it is.
        if (step<=1.1)
        {
            transform.localScale=new Vector3(math.lerp(0f,1f,step),math.lerp(0f,1f,step),math.lerp(0f,1f,step));
        }
        step += 1f * Time.deltaTime;
        // Leaving kinematic mode here also stops spawner from being started again above.
        if (transform.localScale.x>=1)
        {
            GetComponent<Rigidbody2D>().isKinematic=false;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

}
