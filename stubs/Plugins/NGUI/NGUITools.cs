// Stand-in for NGUI's NGUITools: the helpers the game calls to add, find and destroy UI objects.
using UnityEngine;

public static class NGUITools
{
    // A new empty object under parent, on the parent's layer.
    public static GameObject AddChild(GameObject parent)
    {
        var go = new GameObject();
        Attach(parent, go);
        return go;
    }

    // A copy of prefab under parent, at the parent's origin with no rotation and unit scale.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab, parent != null ? parent.transform : null, false);
        Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        if (t.parent != parent.transform) t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    // Destroys at the end of the frame; an object leaves its parent at once, so that the parent's
    // children (and a grid's layout) no longer count it. One under an inactive parent stays
    // inactive: it does not wake up on its way out.
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject ?? (obj as Transform)?.gameObject;
        if (go != null)
        {
            if (!go.activeInHierarchy) go.SetActive(false);
            go.transform.SetParent(null, true);
            Object.Destroy(go);
        }
        else Object.Destroy(obj);
    }

    public static void DestroyChildren(Transform t)
    {
        if (t == null) return;
        for (int i = t.childCount - 1; i >= 0; i--) Destroy(t.GetChild(i).gameObject);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : go.GetComponentInParent<T>();
    }
}
