// Stands in for the open-source UI ScrollSnap: elements are children of its content.
using UnityEngine;
using UnityEngine.UI;

public class ScrollSnap : MonoBehaviour
{
    public Transform content;

    public void PushLayoutElement(LayoutElement element)
    {
        element.transform.SetParent(content, false);
    }

    public void PopLayoutElement()
    {
        if (content.childCount > 0)
            Destroy(content.GetChild(content.childCount - 1).gameObject);
    }
}
