/*
 * Re-enables the parent's Animator, if it has one, and resets every active UISprite here and below
 * to opaque white.
 */
using UnityEngine;

public class AnimationFinish : MonoBehaviour
{
    void OnFinish()
    {
        // Needs a parent transform; with none, this line throws before anything is reset.
        Animator _animat = this.transform.parent.GetComponent<Animator>();
        if (_animat != null)
        {
            _animat.enabled = true;
        }
        foreach (var item in transform.GetComponentsInChildren<UISprite>())
        {
            item.color = new Color(1f, 1f, 1f, 1f);
        }
    }
}
