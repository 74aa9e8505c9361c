using UnityEngine;

public class groundcheck : MonoBehaviour
{
    public jump jump;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "ground"){
            this.jump.grounded = true;
        
        }

    }

    /// <summary>
    /// Leaving any collider, not only ground, clears grounded; jump's box cast can set it again.
    /// </summary>
    void OnTriggerExit2D(Collider2D other) {
        this.jump.grounded = false;
        
       }
    // Update is called once per frame
    void Update()
    {
        
    }
}
