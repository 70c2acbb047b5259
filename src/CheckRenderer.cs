using UnityEngine;

public class CheckRenderer : MonoBehaviour
{

    public GameObject player;
    bool onScreen;
    // Use this for initialization
    void Start()
    {

        onScreen = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        //calculate the relative vector position between the player and gameobject
        Vector3 relativePoint = player.transform.InverseTransformPoint(this.transform.position);
   print("rrelativePoint....  - - - - -"+ relativePoint.x);

        // Negative x in the player's local space means left of the player's facing; exactly 0 is
        // reported as ahead.
        if (relativePoint.x < -0.0f)
        {
            print("Object is to the left");
        }
        else if (relativePoint.x > 0.0f)
        {
            print("Object is to the right");
        }
        else
            print("Object is directly ahead");


    }
}
