/*
 * Handles the player's jump and the walk and jump sounds. Update reads keys and sets JumpIsTrue or
 * FallIsTrue, and FixedUpdate applies them to the Rigidbody2D. Before that, a downward box cast
 * decides whether the player is grounded and whether the ground is ice.
 */
using UnityEngine;

public class jump : MonoBehaviour
{
    public float jumpforce=30;
    private Rigidbody2D rb;
    float lastheight;
    public Vector2 size=new Vector2(0.5f,0.5f);
    bool JumpIsTrue;
    bool FallIsTrue;
    public bool grounded;
    public Animator animator;
    private float _distance;
    public Transform groundcheck;
    RaycastHit2D hit;
    void Start()
    {
        grounded = false;
        rb = GetComponent<Rigidbody2D>();
        // Length of the box cast in FixedUpdate, fixed at Start as the distance to the groundcheck
        // transform.
        _distance=Vector3.Distance(transform.position,this.groundcheck.position);
    }
    // Update is called once per frame
    void Update()
    {
        if((Input.GetKey(KeyCode.LeftArrow)&&grounded)||(Input.GetKey(KeyCode.RightArrow)&&grounded))
        {
            
            FindObjectOfType<AudioController>().play("walk");
        }
        if(Input.GetKeyUp(KeyCode.LeftArrow)||Input.GetKeyUp(KeyCode.RightArrow))
        {
            FindObjectOfType<AudioController>().stop("walk");
        }
        if(Input.GetKeyDown(KeyCode.Space)&&grounded)
        {
            FindObjectOfType<AudioController>().stop("walk");
            FindObjectOfType<AudioController>().play("jump");
        }
        if (grounded==false)
        {
            animator.SetBool("isjumping",true);
        }
        else
        {
            animator.SetBool("isjumping",false);
        }
        
        if(Input.GetKeyDown(KeyCode.Space) && grounded)
        {   
            JumpIsTrue = true;
        }
        
        // Releasing Space while still rising since last frame cuts the jump short.
        if(Input.GetKeyUp(KeyCode.Space) && !grounded &&lastheight<rb.transform.position.y)
        {
            FallIsTrue = true;
            
        }
        
        // Stored after the check, so the next frame compares against this frame's height.
        lastheight = rb.transform.position.y;
    }
    void FixedUpdate()
    {
        // The last argument is a layer mask that limits which layers the cast can hit.
        hit= Physics2D.BoxCast(transform.position, size,0f ,Vector2.down, _distance, 5);
        if(hit.collider!=null&&hit.collider.gameObject.tag=="ground")
        {
            if(hit.collider.gameObject.name.Contains("IceBlock"))
            {
            GetComponent<playervariables>().ice=true;
            }
            else
            {
            GetComponent<playervariables>().ice=false;
            }
            grounded = true;
        }
        // A hit on a non-ground collider leaves grounded as it was; only a cast that hits nothing
        // clears it.
        if (hit.collider==null)
        {
            grounded= false;
        }
        
        // If both flags are set, the fall cut wins and the pending jump stays queued until the
        // next physics step.
        if(!FallIsTrue&&JumpIsTrue) {
                jumper();
            }
        if(FallIsTrue) {
                faller();
            }
    }
    void jumper()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed timestep; with the default 0.02 s and
        // jumpforce 30, the upward speed is 10*0.02*30 = 6 units/s.
        rb.velocity=new Vector2(rb.velocity.x,10*Time.deltaTime*jumpforce);
        JumpIsTrue = false; 
    }
    void faller()
    {
        rb.velocity=new Vector2(rb.velocity.x,0);
        FallIsTrue=false;
    }
    
}
