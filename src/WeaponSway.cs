/*
 * Stores the transform's starting local position in initPos at Start; Update does nothing.
 */
using UnityEngine;

public class WeaponSway : MonoBehaviour
{
    public float amount = 0.1f;
    public float maxAmount = 0.3f;
    public float smoothAmount = 6f;
    Vector3 initPos;
    void Start()
    {

        initPos = transform.localPosition;
    }

    void Update()
    {
        
    }
 
}
