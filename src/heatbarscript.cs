/*
 * Colours the heat bar's UI Image from the player's heat: red below 1, yellow below 0.6 and blue
 * below 0.3.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;

public class heatbarscript : MonoBehaviour
{ 
   /// <summary>
   /// RGB components in the 0 to 1 range, turned into opaque Colors below.
   /// </summary>
   private Vector3 _blue=new Vector3(0.0901f,0.6313f,1f);
   private Vector3 _yellow=new Vector3(1f,0.8235f,0.0901f);
   private Vector3 _red=new Vector3(1f,0.2823f,0.0901f);


    public Rigidbody2D rb;
    
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {   
        // At heat 1 or above no branch runs, so the bar keeps its last colour.
        if(rb.gameObject.GetComponent<playervariables>().heat<1)
        {
            GetComponent<Image>().color=new Color(_red.x,_red.y,_red.z);
            if(rb.gameObject.GetComponent<playervariables>().heat<0.6)
            {
                GetComponent<Image>().color=new Color(_yellow.x,_yellow.y,_yellow.z);
                if(rb.gameObject.GetComponent<playervariables>().heat<0.3)
                {
                    GetComponent<Image>().color=new Color(_blue.x,_blue.y,_blue.z);
                }
            }
        }
    }
}
