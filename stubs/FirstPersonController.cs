// Stands in for Standard Assets' FirstPersonController as the game extended it (static instance,
// its sounds, camTransform). Plain: it only holds these; no movement.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        public static FirstPersonController instance;

        public AudioSource m_AudioSource;
        public AudioClip m_LandSound;
        public AudioClip m_DeadSound;
        public AudioClip bomb_blast_sound;
        // The camera; it carries CameraFilterPack_FX_EarthQuake.
        public Transform camTransform;

        void Awake()
        {
            instance = this;
            m_AudioSource = GetComponent<AudioSource>();
        }
    }
}
