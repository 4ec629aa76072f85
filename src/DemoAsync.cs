/*
 * Starts an async bundle load in Start, reads the bundle back in the completion callback, and
 * calls the loader's Unload when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoAsync : MonoBehaviour
{
    [SerializeField]
    private Image image;
    AssetLoader al = new AssetLoader();
    // Use this for initialization
    void Start()
    {
        al.LoadAsync("img_000.ab", "路径", OnCallBackLoadFinish);
    }

    private void OnCallBackLoadFinish(string strName)
    {
        AssetBundle ab = al.GetAssetBundle("img_000.ab");
    }

    private void OnDestroy()
    {
        al.Unload("img_000.ab", OnCallBackLoadFinish);
    }
}
