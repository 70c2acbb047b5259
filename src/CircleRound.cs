using UnityEngine;

public class CircleRound : MonoBehaviour
{
    public Vector3 dir;
    public float speed = 100;
    private bool play = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is scaled by deltaTime, so speed is in degrees per second about dir; with dir
        // (0,1,0) and speed 100, about 1.7 degrees per frame at 60 fps.
        if (play   )
            transform.Rotate(dir * speed * Time.deltaTime);
    }
}
