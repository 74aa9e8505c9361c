/*
 * Melts the block when the player touches it with heat above 0.6. The animator's ismelting flag is
 * set, and after 0.3 s the block shrinks from full scale toward zero. It deactivates once its x
 * scale drops below 0.2.
 */
using System.Collections;
using System.Collections.Generic;
using Unity.Mathematics;
using UnityEngine;


public class blockresize : MonoBehaviour
{
    public Animator animator;
    float step;
    bool _melting;
    void OnCollisionEnter2D(Collision2D other)
    { 
        if( other.gameObject.transform.tag == "Player" && other.gameObject.GetComponent<playervariables>().heat>0.6)
        {
            StartCoroutine(melting());
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        _melting=false;
        step=0;

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.localScale.x<0.2f)
        {
            transform.gameObject.SetActive(false);
        }
        if(_melting==true)
        {
            transform.localScale=new Vector3(math.lerp(1f,0f,step),math.lerp(1f,0f,step),0f);
            // At 0.1 per second, step reaches 0.8 (scale 0.2) after about 8 seconds of shrinking.
            step += 0.1f * Time.deltaTime;

        }
    }
    IEnumerator melting()
    {
        
        animator.SetBool("ismelting",true);
        yield return new WaitForSeconds(0.3f);
        _melting=true;
    }

}
