using UnityEngine;

public class blinkingcollors : MonoBehaviour
{
    Color lerpedColor = Color.yellow;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // PingPong over 1 second goes yellow to red and back every 2 seconds.
        lerpedColor = Color.Lerp(Color.yellow, Color.red, Mathf.PingPong(Time.time, 1));
        GetComponent<SpriteRenderer>().color = lerpedColor;


    }
}
