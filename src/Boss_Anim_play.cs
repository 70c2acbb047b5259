/*
 * Requests boss animations by setting named triggers on the Animator of this object's first child,
 * and picks one of two variants at random for scrame and attack. Each call looks up the child and
 * its Animator again, so that child must carry an Animator whenever a method runs.
 */
using UnityEngine;

public class Boss_Anim_play : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void trigger_idle()
    {
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("boss2_idle");
    }
    public void trigger_walk()
    {
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("boss2_walk");
    }

    public void trigger_dead()
    {
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("boss2_dead");
    }

    public void trigger_scrame()
    {
        // Integer Random.Range excludes its upper bound, so this yields 0 or 1, giving each
        // variant an even chance.
        if (Random.Range(0, 2) == 0)
        {
            transform.GetChild(0).GetComponent<Animator>().SetTrigger("boss2_scrame1");

        }
        else
        {
            transform.GetChild(0).GetComponent<Animator>().SetTrigger("boss2_scrame2");

        }
    }

    public void trigger_Attack()
    {
        // Same even split as above, here between the two attack triggers.
        if (Random.Range(0, 2) == 0)
        {
            transform.GetChild(0).GetComponent<Animator>().SetTrigger("boss2_attack1");

        }
        else
        {
            transform.GetChild(0).GetComponent<Animator>().SetTrigger("boss2_attack2");

        }
    }
}
