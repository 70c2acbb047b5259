using UnityEngine;

/// <summary>
/// Moves the camera along negative X at a fixed speed. Scaling by deltaTime keeps that speed the
/// same at any frame rate.
/// </summary>
public class Camera_Movement : MonoBehaviour
{
    Vector3 pre_po;
   

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        pre_po = transform.position;
        // 9 units a second, 0.3 a frame at Android's default 30 frames a second.
        transform.position = pre_po + new Vector3(-9f, 0, 0) * Time.deltaTime;
    }
}
