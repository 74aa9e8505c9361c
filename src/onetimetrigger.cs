using UnityEngine;

public class onetimetrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The sprite shows only while the player is inside the trigger; OnTriggerExit2D hides it
    /// again.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.transform.tag=="Player")
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {

        if (other.gameObject.transform.tag=="Player")
        {
            GetComponent<SpriteRenderer>().enabled = false;        
        }
    }
}
