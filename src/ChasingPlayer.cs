using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Walks the player with its NavMeshAgent to the next wave position. Player.MoveNextPosi enables
/// it; on arrival it starts Player.MovePreviousPosi, which disables it again in its first step.
/// </summary>
public class ChasingPlayer : MonoBehaviour
{
    // Destination: the "PlayerPosi"-tagged point, moved `distance` metres ahead along the player's facing at each walk.
    public float distance = 20f;

    NavMeshAgent agent;
    Transform target;

    void OnEnable()
    {
        agent = GetComponent<NavMeshAgent>();
        target = GameObject.FindGameObjectWithTag("PlayerPosi").transform;
        target.position = new Vector3(transform.position.x, 0, transform.position.z) + transform.forward * distance;
    }

    void Update()
    {
        agent.destination = target.position;
        float dist = Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), target.position);
        // Footsteps stop just before the spot; the arrival itself moves the player onto it.
        if (dist <= 0.3f)
        {
            FirstPersonController.instance.m_AudioSource.enabled = false;
        }
        if (dist <= 0.1f)
        {
            StartCoroutine(Player.instance.MovePreviousPosi());
        }
    }
}
