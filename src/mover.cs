/*
 * Moves the player sideways. Update reads the arrow keys into right/left flags, flips the sprite,
 * mirrors the wallcheck point to the facing side and sets the animator speed. FixedUpdate raycasts
 * toward the held direction and, if nothing lies within the wallcheck distance, sets horizontal
 * velocity scaled by a heat-based speed factor.
 */
using UnityEngine;

public class mover : MonoBehaviour
{
    public float movespeed=60;
    public jump jump;
    private int walkdirection;
    private Rigidbody2D rb;
    bool right;
    bool left;
    private float _distance;
    public Transform wallcheck;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        _distance=Vector3.Distance(transform.position,wallcheck.position);
        rb=GetComponent<Rigidbody2D>();
    }
    void moving()
    {
        if (right)
        {
            rb.velocity = new Vector2(10 * Time.deltaTime*speedpenalty(), rb.velocity.y);
            // Flags are cleared once applied, so velocity is set only on physics steps that follow
            // a frame where a key was held.
            right=false;
        }
        // When both arrows are held, this branch runs second, so its leftward velocity wins.
        if (left) {
            walkdirection = -1;
            rb.velocity = new Vector2(-10 * Time.deltaTime*speedpenalty(),rb.velocity.y);
            left=false;
        } 
    }
    // Update is called once per frame
    void Update()
    {   
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            GetComponent<SpriteRenderer>().flipX=true;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            GetComponent<SpriteRenderer>().flipX=false;
        }
        if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
        {
            animator.SetFloat("speed",1);
            if (Input.GetKey(KeyCode.RightArrow))
            {
                right=true;
                if (wallcheck.localPosition.x<0)
                {
                    wallcheck.localPosition=new Vector3(-wallcheck.localPosition.x,wallcheck.localPosition.y,0);
                }
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                left=true;
                if (wallcheck.localPosition.x>0)
                {
                wallcheck.localPosition=new Vector3(-wallcheck.localPosition.x,wallcheck.localPosition.y,0);
                }
            }

        }
        else
        {
            animator.SetFloat("speed",0);
        }
    }

    void FixedUpdate()
    {
        // For keyboard input, GetAxisRaw gives -1, 0 or 1, so the ray points toward the held
        // arrow.
        RaycastHit2D hit= Physics2D.Raycast(transform.position, new Vector2(Input.GetAxisRaw("Horizontal"), 0), _distance);
        // Together with the next check, this moves the player whenever the ray hits nothing,
        // grounded or not.
        if (hit.collider == null && jump.grounded==true)
        {
            if (right||left)
            {
             moving();
            }
        }
        if(hit.collider == null && jump.grounded==false)
        {
            if (right||left)
            {
            moving();
            }
        }    
    }
    /// <summary>
    /// Returns movespeed times 1.2, 0.7 or 0.4 as heat falls below 1, 0.6 and 0.3, and 0 at heat 1
    /// or more. For example, movespeed 60 and heat 0.5 give 42, so velocity x is 10*0.02*42 = 8.4
    /// at the default fixed step.
    /// </summary>
    float speedpenalty()
    {
        float i=0;
        if(GetComponent<playervariables>().heat<1)
        {
            i=movespeed*1.2f;
            if(GetComponent<playervariables>().heat<0.6)
            {
                i=movespeed*0.7f;
                if(GetComponent<playervariables>().heat<0.3)
                {
                    i=movespeed*0.4f;
                }
            }
        }
        return i;
    }
}
