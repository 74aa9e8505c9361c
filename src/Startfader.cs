/*
 * Fades the sprite's alpha back and forth between 0 and 1 without end, swapping the lerp endpoints
 * each time step passes 1. Pressing Return multiplies the fade speed by 15.
 */
using Unity.Mathematics;
using UnityEngine;

public class Startfader : MonoBehaviour
{
    public float FadeRate=1f;
    private float step;
    private SpriteRenderer image;
    private float targetAlpha;
    bool onoff;
    float enter;
    float reverse;
    // Use this for initialization
    void Start()
    {
        enter = 1;
        image=GetComponent<SpriteRenderer>();
        step=  0;
        reverse=0;
        targetAlpha = 1 ;
        onoff=false;
    }

// Update is called once per frame
void Update()
    {

        image.color = new Color(image.color.r, image.color.g, image.color.b, math.lerp(reverse, targetAlpha, step));
        // With FadeRate 1, one half-cycle takes about 1 second, or about 1/15 s after Return.
        step += FadeRate * Time.deltaTime*enter;
        if (step > 1)
        {
            float helpnumber;
            helpnumber=targetAlpha;
            targetAlpha = reverse;
            reverse = helpnumber;
            step = 0;
        }
        if (Input.GetKeyDown(KeyCode.Return))
        {
            enter = 15;
        }
}
}
