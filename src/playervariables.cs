using UnityEngine;

public class playervariables : MonoBehaviour
{

    public float heat;

    public bool ice;
    
    public bool _die;
    // Start is called before the first frame update
    void Start()
    {   
        ice=false;
        _die=false;
        // Starts at 0.3, so draining drops it into the cold band at once.
        heat=0.3f;
    }

    // Update is called once per frame
    void Update()
    {

    }
    

}
