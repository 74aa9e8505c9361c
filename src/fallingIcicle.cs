using UnityEngine;

public class fallingIcicle : MonoBehaviour
{
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.transform.tag=="Player")
        {
         // Clears only the Y freeze, keeping other constraints, then starts the fall at 1 unit per
         // second downward.
         rb.constraints&=~RigidbodyConstraints2D.FreezePositionY;
         rb.velocity=Vector2.down;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
