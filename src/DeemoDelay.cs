/*
 * Hides all child objects each time this object is enabled, then shows them again after delayTime
 * seconds through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class DeemoDelay : MonoBehaviour
{
    public float delayTime = 1.0f;

    void OnEnable()
    {
        // The coroutine runs only up to its first wait here, so the hiding loop below still runs
        // before the children reappear.
        StartCoroutine(DelayFunc());
        for (int i = 0; i < transform.childCount; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

    }

    IEnumerator DelayFunc()
    {
        yield return new WaitForSeconds(delayTime);
        for (int i = 0; i < transform.childCount; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
