/*
 * Mirrors the player's heat onto the slider, clamps heat to 1 and drains it over time.
 */
using UnityEngine;
using UnityEngine.UI;



public class heatcounter : MonoBehaviour
{
private Slider _slider;

public Rigidbody2D rb;
public float _timer;
    void Start()
    {
     _slider=GetComponent<Slider>();
        
    }

    // Update is called once per frame
    void Update()
    {
     
        _slider.value=rb.GetComponent<playervariables>().heat;
        if (rb.GetComponent<playervariables>().heat > 1)
        {
            rb.GetComponent<playervariables>().heat =1  ;
        }
        if (rb.GetComponent<playervariables>().heat > 0)
        {
             // Drains _timer/10 per second, so with _timer 1 a full bar empties in about 10
             // seconds; the last step can leave heat slightly below 0.
             rb.GetComponent<playervariables>().heat =rb.GetComponent<playervariables>().heat - _timer * Time.deltaTime /10 ;

        }


        

    }
}
