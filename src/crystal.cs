using UnityEngine;

public class crystal : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {   
        if (other.gameObject.tag=="Player")
        {
            // Adds 0.4 heat; heatcounter clamps anything above 1 on its next update.
            other.gameObject.GetComponent<playervariables>().heat+=0.4f;
        }
        // Deactivates on any trigger contact, not only the player's.
        transform.gameObject.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
