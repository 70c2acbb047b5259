// Stands in for the Camera Filter Pack's earthquake image effect; only enabled is used.
using UnityEngine;

public class CameraFilterPack_FX_EarthQuake : MonoBehaviour
{
}
