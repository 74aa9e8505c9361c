/*
 * Each frame, sets the friction of the player's capsule physics material from heat while the
 * player stands on ice, and sets it to 1 otherwise.
 */
using UnityEngine;

public class frictioncontroller : MonoBehaviour
{
    public Vector3 friction;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<playervariables>().ice==true)
        {
            // Each deeper check overwrites the one before: heat 0.45 ends on friction.y, heat 0.1
            // ends on friction.x, and heat of 1 or more leaves the friction unchanged.
            if(GetComponent<playervariables>().heat<1)
            {
                GetComponent<CapsuleCollider2D>().sharedMaterial.friction=friction.z;
                if(GetComponent<playervariables>().heat<0.6)
                {
                    GetComponent<CapsuleCollider2D>().sharedMaterial.friction=friction.y;
                    if(GetComponent<playervariables>().heat<0.3)
                    {
                        GetComponent<CapsuleCollider2D>().sharedMaterial.friction=friction.x;
                    }
                }
            }        

        }
        else
        {
            GetComponent<CapsuleCollider2D>().sharedMaterial.friction=1;
        }
    }
}
