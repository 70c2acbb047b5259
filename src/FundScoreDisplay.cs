using UnityEngine;

public class FundScoreDisplay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Destroys the whole GameObject, not only this component.
    /// </summary>
    public void DestroyIt()
    {
        Destroy(gameObject);
    }
}
