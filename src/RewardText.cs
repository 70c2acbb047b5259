using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the reward of a kill, e.g. "+10 EXP  +120", for a moment.
/// </summary>
public class RewardText : MonoBehaviour
{
    public Text text;
    public float showTime = 1f;

    Coroutine hide;

    public void Show(int exp, int fund)
    {
        text.text = "+" + exp + " EXP  +" + fund;
        text.gameObject.SetActive(true);
        if (hide != null)
            StopCoroutine(hide);
        hide = StartCoroutine(Hide());
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(showTime);
        text.gameObject.SetActive(false);
        hide = null;
    }
}
