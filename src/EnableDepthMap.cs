/*
 * Makes the attached camera render a depth texture, in edit mode and in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EnableDepthMap : MonoBehaviour
{

    void Start()
    {
        GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
    }

    void Update()
    {

    }
}
