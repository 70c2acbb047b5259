using UnityEngine;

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
        transform.position = pre_po + new Vector3(-0.3f, 0, 0);
    }
}
