/*
 * Drives the startup loading screen. Start finds the UI children, reuses or adds an UpdateManager,
 * subscribes to its events and starts the check. CheckOver routes the result to finishing, an
 * asset update, or the main-version prompt, whose buttons either quit or start the main update.
 * When updating ends, EnterGame prepares Globals, warms shaders and queues bundle loads on
 * Android, then runs global init once and destroys the panel.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class LoadingPanel : MonoBehaviour
{

    private UISlider progressBar;//加载进度条
    private TweenPosition mainVersionUpdate;//主版本需要跟新界面
    private UIButton cancelBtn, confirmBtn;
    private UILabel label;
    private UILabel log;

    //是否初始化
    private bool isInit;
    private float timer;
    private UpdateManager updateManager;
    // Use this for initialization
    void Start()
    {
        // Init must run first, because the event handlers and the label text below use the fields
        // it fills.
        Init();
        updateManager = gameObject.GetComponent<UpdateManager>();
        if (updateManager == null)
        {
            updateManager = gameObject.AddComponent<UpdateManager>();
        }
        // Handlers are registered before StartCheck, so the check's results reach this panel.
        updateManager.OnVersionCheckError += DownLoadVersionError;
        updateManager.OnUpdatedError += DownLoadAssetsError;
        updateManager.OnUpdatedOver += UpdateFinish;
        updateManager.onDownLoadProgress += DownLoadProgress;
        updateManager.OnCheckResourceover += CheckOver;
        updateManager.StartCheck();

        label.text = "检查资源中...";
        EventDelegate.Add(cancelBtn.onClick, CancelClick);
        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);
    }
    /// <summary>
    /// 初始化赋值操作。
    /// </summary>
    private void Init()
    {
        label = transform.Find("Label").GetComponent<UILabel>();
        log = transform.Find("Scroll View/Log").GetComponent<UILabel>();
        progressBar = transform.Find("SliderBg").GetComponent<UISlider>();
        mainVersionUpdate = transform.Find("MainVersionUpdate").GetComponent<TweenPosition>();
        cancelBtn = transform.Find("MainVersionUpdate/CancelBtn").GetComponent<UIButton>();
        confirmBtn = transform.Find("MainVersionUpdate/ConfirmBtn").GetComponent<UIButton>();

    }
    private void UpdateFinish()
    {

        label.text = "加载资源中请稍后...";
        progressBar.value = 1;
        StartCoroutine(EnterGame());
    }
    private void CheckOver(int type)
    {
        label.text = "加载资源中请稍后...";
        // 0 goes straight to entering the game, 1 starts an asset update, and 2 or 3 show the
        // main-version prompt. Other values are only logged, and the screen stays as it is.
        switch (type)
        {
            case 0:
                UpdateFinish();
                break;
            case 1:
                AssetsUpdate();
                break;
            case 2:
            case 3:
                MainVersionUpdate();
                break;
            default:
                Debug.Log("未知情况...CheckOverType = " + type);
                break;
        }

    }

    IEnumerator EnterGame()
    {
        yield return new WaitForEndOfFrame();
        // Requires a GameObject named "Globals" in the scene. A missing Globals component is
        // added.
        GameObject go = GameObject.Find("Globals");
        Globals globals = go.GetComponent<Globals>();
        if (globals == null) globals = go.AddComponent<Globals>();
        // A new AssetBundleLoader is added on each run of this coroutine.
        AssetBundleLoader assetLoader = go.AddComponent<AssetBundleLoader>();
        if (Application.platform == RuntimePlatform.Android)
        {
            //预加载着色器变体
            ShaderVariantCollection svc = ResourcesLoader.Load<ShaderVariantCollection>("CommonShader/ShaderVariants.shadervariants");
            svc.WarmUp();
            assetLoader.LoadAsync("Audio", null);
            assetLoader.LoadAsync("CombatPanel", null);
            assetLoader.LoadAsync("CommonPanel", null);
            assetLoader.LoadAsync("MainPanel", null);
            assetLoader.LoadAsync("Character", null);
            assetLoader.LoadAsync("MapPanel", null);
            assetLoader.LoadAsync("UserPanel", null);
            assetLoader.LoadAsync("Goddes", null);
            ExcelReadManager.Instance.Init();
            // Only Android waits 1.5 seconds after queuing the loads; other platforms continue at
            // once.
            yield return new WaitForSeconds(1.5f);
        }
      
        // isInit makes StartInit run only once, even if EnterGame is started again. The panel is
        // destroyed half a second later.
        if (!isInit)
        {
            globals.StartInit();
            isInit = true;
            Destroy(gameObject, 0.5f);
        }
    }

    //资源下载出错
    private void DownLoadVersionError(string error)
    {
        label.text = error;
    }
    private void DownLoadAssetsError(string error)
    {
        label.text = error;
    }
    private void DownLoadProgress(float progress,ulong allSize)
    {
        if (progress >= 1)
        {
            label.text = "加载资源中请稍后...";
            progressBar.value = 1f;
            return;
        }
        progressBar.value = progress;

        // Both sizes are allSize divided by 1024, the first scaled by progress. Example: allSize
        // 2048 at progress 0.5 shows 1.00/2.00.
        label.text = string.Format("更新资源中...({0:f2}MB/{1:f2}MB)", (((float)allSize/1024) * progressBar.value), ((float)allSize/1024));
        if (progress >= 1)
        {
            label.text = "加载资源中请稍后...";
        }
    }

    /// <summary>
    /// 更新新的主版本
    /// </summary>
    private void MainVersionUpdate()
    {
        mainVersionUpdate.PlayForward();

    }
    private void AssetsUpdate()
    {
        updateManager.AssetsVersionUpdate();
    }
    private void CancelClick()
    {
        Application.Quit();
    }

    private void ConfirmClick()
    {
        // Hides the prompt by reversing its tween, then starts the main version update.
        mainVersionUpdate.PlayReverse();
        updateManager.MainVersionUpdate();
    }
}
