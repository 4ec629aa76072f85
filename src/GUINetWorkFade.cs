/*
 * Drives a network-wait overlay: StartFade shows the spinner and a translucent background after a
 * half-second delay, and StopFade cancels that delay and hides both at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUINetWorkFade : MonoBehaviour
{
    UISprite mRotate;
    UISprite mFade;

    public bool Always;
    public bool isShowing;

    void Awake()
    {
        mRotate = transform.Find("Rotate").GetComponent<UISprite>();
        mFade =  transform.Find("FadeBG").GetComponent<UISprite>();
    }

    public void StartFade(bool isAlways)
    {
        // While a persistent fade is active, every further StartFade call is ignored.
        if (Always) return;
        Always = isAlways;
        StartCoroutine(StartFadeBG());
    }

    public void StopFade(bool isAlways)
    {
        // Only a stop of the same kind ends the fade, so a non-persistent stop leaves a persistent
        // fade running.
        if (Always != isAlways) return;
        Always = false;
        // Stops the coroutine that StartFade
        // started.
        StopAllCoroutines();
        isShowing = true;
        mRotate.gameObject.SetActive(false);
        mFade.color = new Color32(255, 255, 255, 0);
    }

    IEnumerator StartFadeBG()
    {
        yield return new WaitForSeconds(0.5f);
        mRotate.gameObject.SetActive(true);
        mFade.color = new Color32(255, 255, 255, 110);
    }
}
