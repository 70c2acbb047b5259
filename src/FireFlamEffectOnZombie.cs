/*
 * Publishes the most recently started instance in a static field and switches on every assigned
 * flame object when the component starts.
 */
using UnityEngine;

public class FireFlamEffectOnZombie : MonoBehaviour
{
    public GameObject[] fire_flame;
    public static FireFlamEffectOnZombie instance;
    void Start()
    {
        instance = this;
        for (int i = 0; i < fire_flame.Length; i++)
        {
            fire_flame[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
