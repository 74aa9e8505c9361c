/*
 * On Return, plays the attached AudioSource and loads the next scene in build order two seconds
 * later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class presenter : MonoBehaviour
{
    private int nextscene;
    void Start()
    {
        nextscene=SceneManager.GetActiveScene().buildIndex+1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {   
            GetComponent<AudioSource>().Play();
            StartCoroutine(start());
        }
    }
    IEnumerator start()
    {
        // The delay lets the sound play before the scene is replaced.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(nextscene);
    }
}
