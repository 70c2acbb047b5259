/*
 * When its Button is clicked, pops a layout element from the first ScrollSnap found under the
 * parent Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveElement : MonoBehaviour
{
    [SerializeField]
    private LayoutElement layoutElementPrefab = null;
    public void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            GetComponentInParent<Canvas>().GetComponentInChildren<ScrollSnap>().PopLayoutElement();
        });
    }
}
