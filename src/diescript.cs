/*
 * Ends the player's run when heat reaches zero, when the _die flag is set, or when the renderer is
 * no longer seen by any camera. The walk sound stops and the die sound plays, jumping is disabled
 * and the player is deactivated. A Diescreen sprite is shown if one was found at Start.
 */
using UnityEngine;

public class diescript : MonoBehaviour
{
    GameObject screen;
    // Start is called before the first frame update
    void Start()
    {
        FindObjectOfType<AudioController>().play("tune");
        screen=GameObject.Find("Diescreen");
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.gameObject.GetComponent<playervariables>().heat<=0)
        {
            die();
        }
        if (transform.gameObject.GetComponent<playervariables>()._die==true)
        {
            die();
        }
        
    }
    void OnBecameInvisible()
    {
        die();
    }
    void die()
    {
        FindObjectOfType<AudioController>().stop("walk");
        FindObjectOfType<AudioController>().play("die");
        GetComponent<jump>().enabled = false;
        gameObject.SetActive(false);
        if (screen!=null)
        {
            screen.GetComponent<SpriteRenderer>().enabled=true;
        }

        
    }
}
