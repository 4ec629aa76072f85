/*
 * Persistent root object: the first StartInit call claims the static Instance, keeps it across
 * scene loads, sets frame rate and input options, loads configuration, asset and string tables,
 * and adds the game's manager components to this object before opening the login session.
 * GameUIManager must be added before the CreateSession call at the end, since that call goes
 * through its mInstance, set in Awake. Start looks up the UI and HUD cameras and hides the HUD
 * camera.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 全局变量.
/// </summary>
public class Globals : MonoBehaviour
{
    public static Globals Instance;
    public ActorManager ActorMgr;
    public ClientSession CliSession;
    public AudioManager AudioMgr;
    public AssetBundleLoader assetLoader;
    public Camera uiCamera;
    public CameraManager mCameraManager;
    private Camera mHudCamera;

    public void StartInit()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // The duplicate stops here, so the settings below run only on the first instance.
            DestroyImmediate(gameObject);
            return;
        }

        Application.targetFrameRate = 30;

        // A fixed step of 1/30 s matches the 30 fps target above.
        Time.fixedDeltaTime = 0.033333335f;

        Input.multiTouchEnabled = false;

        GameSetting.ReadConfigFile();
        

        AssetsUtils.InitAssetDict();

        Singleton<StringManager>.Instance.LoadClientStringTable();
        Singleton<StringManager>.Instance.LoadStringTable();

        ActorMgr = gameObject.AddComponent<ActorManager>();
        CliSession = gameObject.AddComponent<ClientSession>();

        gameObject.AddComponent<GameUIManager>();
        gameObject.AddComponent<GUIPopupManager>();
        gameObject.AddComponent<LocalPlayer>();

        gameObject.AddComponent<MainCtroller>();
        gameObject.AddComponent<SDKManager>();
        gameObject.AddComponent<CSGameScreen>();
        mCameraManager = gameObject.AddComponent<CameraManager>();

        AudioMgr = gameObject.AddComponent<AudioManager>();
        // assetLoader must be set before any IECreateSession, whose BeforeLoad uses it.
        assetLoader = gameObject.GetComponent<AssetBundleLoader>();
        if(assetLoader == null)
        {
            assetLoader = gameObject.AddComponent<AssetBundleLoader>();
        }

        GameUIManager.mInstance.CreateSession<GUILoginPanel>(null, null);
    }

    void Start()
    {
        uiCamera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        mHudCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        ShowHudCamera(false);

        // The saved logon address, or the default, has its colon replaced by a semicolon before it
        // is stored.
        ips.Add(PlayerPrefs.GetString("LogonServer", "127.0.0.1:8600").Replace(':', ';'));
    }

    bool changeIp = false;
    List<string> ips = new List<string>();
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// actor初始化管理器
    /// </summary>
    public void ActorManagerEditorInit()
    {
        ActorMgr.EditorInit();
    }

    /// <summary>
    /// 应用退出时，保存设置文件有修改
    /// </summary>
    void OnApplicationQuit()
    {
        // Configuration and cache are written on quit only when marked as changed, and each mark
        // is cleared first.
        if (GameSetting.UpdateNow)
        {
            GameSetting.UpdateNow = false;
            GameSetting.WriteConfigFile();
        }

        if (GameCache.UpdateNow)
        {
            GameCache.UpdateNow = false;
            GameCache.SaveCacheData();
        }

        if (CliSession != null)
        {
            CliSession.CloseAll();
        }
    }

    public void ShowHudCamera(bool isShow)
    {
        if(mHudCamera!=null)
        {
            mHudCamera.gameObject.SetActive(isShow);
        }
    }
}
