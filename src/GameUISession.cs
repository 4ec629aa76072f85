/*
 * Base for full-screen sessions managed by GameUIManager: OnLoadedGUI starts guide info and the
 * subclass load hook; Close destroys after 0.1s and CloseImmediate at once, both after
 * OnPreDestroyGUI.
 */
using UnityEngine;

abstract public class GameUISession : MonoBehaviour
{
    abstract protected void OnPostLoadGUI(object data = null);

    abstract protected void OnPreDestroyGUI();
    public void Close()
    {
        OnPreDestroyGUI();
        Destroy(gameObject,0.1f);
    }

    public void CloseImmediate()
    {
        OnPreDestroyGUI();
        Destroy(gameObject);
    }

    public void OnLoadedGUI(object data = null)
    {
        Singleton<CSGuideMgr>.Instance.InitGuideInfo(gameObject.name);
        OnPostLoadGUI(data);
    }

    public void OnLoadedFinishGUI()
    {
        OnLoadedFinished();
    }

    protected virtual void OnLoadedFinished()
    {
    }
}
