// Stand-in for NGUI's UICamera, the component that turns touches into UI messages. Nothing is
// drawn or touched here: the Player calls Click to click an object the way a tap does.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    // A tap on go: OnPress(true), OnPress(false), then OnClick, sent to the object's components
    // (UIButton, UIToggle, UIEventListener and the game's own handlers). An inactive object, or
    // one whose collider is off, takes no tap.
    public static void Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return;
        Collider collider = go.GetComponent<Collider>();
        if (collider != null && !collider.enabled) return;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
