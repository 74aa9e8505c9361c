using UnityEngine;
using UnityEngine.SceneManagement;

public class restartlevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Reloading by name restarts the current scene and resets all its objects, heat
            // included.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        }
        
    }
}
