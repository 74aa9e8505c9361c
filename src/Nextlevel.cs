using UnityEngine;
using UnityEngine.SceneManagement;

public class Nextlevel : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.transform.tag == "Player")
        {
            // Build index plus one must exist in Build Settings for this load to succeed.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);

        }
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
