/*
 * Each frame while Time.timeScale is exactly 1, moves this object 0.15 units toward negative z, so
 * its speed follows the frame rate.
 */
using UnityEngine;

public class ScanPanalMove : MonoBehaviour
{
    void Start()
    {

    }


    void Update()
    {
        if (Time.timeScale == 1) {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 0.15f);
        }
    }
}
