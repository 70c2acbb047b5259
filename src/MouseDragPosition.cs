/*
 * Turns the object tagged Player about its local Y axis while the mouse is pressed or dragged over
 * this object's collider, by the negated horizontal mouse movement times 2.
 */
using UnityEngine;
public class MouseDragPosition : MonoBehaviour
{
    private float rotationSpeed = 2f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        print("On mouse down");
        OnMouseDrag();
    }
    void OnMouseDrag()
    {
        print("On mouse drag");
        var x = Input.GetAxis("Mouse X") * rotationSpeed;

        GameObject.FindGameObjectWithTag("Player").transform.Rotate(new Vector3(0, 1, 0), -x);




    }
}
