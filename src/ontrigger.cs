using UnityEngine;

public class ontrigger : MonoBehaviour
{
    Rigidbody2D rb;
    void OnTriggerEnter2D(Collider2D other)
    {
        // Any trigger contact deactivates the whole GameObject of the Rigidbody2D found on this
        // object or a parent.
        rb.transform.gameObject.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        rb=GetComponentInParent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
