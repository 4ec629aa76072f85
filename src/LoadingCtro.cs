/*
 * On start, creates the loading panel prefab under "UI Root" and ensures an analytics component
 * exists on this object. It then attaches a LoadingPanel to the new panel so that the update check
 * begins.
 */
using UnityEngine;

public class LoadingCtro : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		//加载loadingPanel
		GameObject LoadingParent = Resources.Load<GameObject>("FirstAtlas/LoadingPanel");
		GameObject go = NGUITools.AddChild(GameObject.Find("UI Root"), LoadingParent);
        UMengAnalysisManager umeng= gameObject.GetComponent<UMengAnalysisManager>();
        //初始化分析（友盟 bugly 平台统计）
        if (umeng == null)
        {
            umeng= gameObject.AddComponent<UMengAnalysisManager>();
        }
        //不同环境修改初始化方式
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            BuglyAgent.ConfigDebugMode(true);
            BuglyAgent.InitWithAppId("BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
            UMengAnalysisManager._Instince.Init(UmengChannel.Version);
        }
        if(go.GetComponent<LoadingPanel>()==null)
        {
            go.AddComponent<LoadingPanel>();

        }
    }
  
}
