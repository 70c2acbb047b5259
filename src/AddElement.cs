/*
 * When its Button is clicked, instantiates the prefab and pushes the copy onto the first
 * ScrollSnap found under the parent Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddElement : MonoBehaviour
{
    [SerializeField]
    private LayoutElement layoutElementPrefab = null;
    public void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            GetComponentInParent<Canvas>().GetComponentInChildren<ScrollSnap>().PushLayoutElement(Instantiate(layoutElementPrefab));
        });
    }
}
