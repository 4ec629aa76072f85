/*
 * Loads Unity AssetBundles from an Android folder under persistentDataPath and tracks them in one
 * static dictionary keyed by lower-cased name. The static path (Load, LoadAllAssets) reads the
 * manifest once, then loads a bundle's direct dependencies and the bundle synchronously. It reuses
 * dictionary entries and takes a bundle from an in-progress async request when there is one. The
 * instance path (LoadLogic, LoadAsync and the LoadSync and IEBeforeLoad coroutines) creates
 * AssetPack entries that load asynchronously, counts references and runs callbacks when a pack
 * finishes. Between StartCombatRecord and EndCombatUnload, every bundle name requested through the
 * static path is logged.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;

#region 数据结构
//打包单个文件信息
public class BundleSingleInfo
{
    public string fileName;
    public string fileHash;
    public long fileSize;
}

//版本信息
public class VersionInfo
{
    public string mainVersion;
    public string subVersion;
    public string assetsVersion;
    public List<VersionInfoBase> versionInfoList = new List<VersionInfoBase>();
}

public class VersionInfoBase
{
    public string fileName;
    public string fileHash;
    public long fileSize;
    public int fileState;
    public string fileVersion;
}
#endregion
public class AssetBundleLoader : MonoBehaviour
{
    private static Stopwatch stopwatch; //计时器
    /// <summary>
    /// Filled on the first GetBundlePath call with persistentDataPath plus "/Android".
    /// </summary>
    private static string bundlePath;
    /// <summary>
    /// Read once by LoadBundleManifest. If the manifest bundle fails to load, it stays null,
    /// LoadAssetsDepend returns null, and the next call tries again.
    /// </summary>
    private static AssetBundleManifest manifest;
    /// <summary>
    /// Reused by GetDependenciesBundle, which clears it on each call, so a list returned earlier
    /// changes with the next call.
    /// </summary>
    private List<string> targetStr = new List<string>();

    //所有资源
    private static Dictionary<string, AssetPack> m_dicAllAssets = new Dictionary<string, AssetPack>();
    public static Dictionary<string, AssetPack> m_MainAssets = new Dictionary<string, AssetPack>();

    //战斗请求资源包
    static List<string> combatRequestAssets = new List<string>();
    private static bool beginRecord = false;		//标志战斗过程

    /// <summary>
    /// Static scratch shared by the manifest load and Load.
    /// </summary>
    private static AssetBundle bundle = null;
    private static AssetPack assetPack = null;

    //同步加载AB所有资源
    public static void LoadAllAssets(string bundleName)
    {
        AssetBundle assetBundlePref = LoadAssetsDepend(bundleName);

        if (assetBundlePref != null) {
            assetBundlePref.LoadAllAssets();
        }
    }
    //T 获取资源类型 Path: ab名/文件详细路径
    public static T Load<T>(string path) where T : UnityEngine.Object
    {
        // The first path segment, lower-cased, names the bundle, and the last segment names the
        // asset; middle segments are ignored. So "UI/Prefabs/Panel" loads asset "Panel" from
        // bundle "ui".
        string[] PathStr = path.Split('/');
        string BundleStr = PathStr[0].ToLower();
        string strName = PathStr[PathStr.Length - 1];
        bundle = LoadAssetsDepend(BundleStr);
        if (bundle != null) {
            var assets = bundle.LoadAsset(strName, typeof(T)) as T;
            return assets;
        }
        return null;
    }

    #region 内部接口
    private static AssetBundle LoadAssetsDepend(string bundleName)
    {
        if (manifest == null)    //获取AB文件下的AB打包结构体 只加载一次
            LoadBundleManifest();

        if (manifest != null) {
            // Only direct dependencies are loaded, each before the bundle itself.
            string[] names = manifest.GetDirectDependencies(bundleName);
            if (names.Length > 0) {
                for (int i = 0; i < names.Length; i++) {
                    LoadAssetsBundle(names[i]);
                }
            }
            return LoadAssetsBundle(bundleName);
        } else {
            return null;
        }
    }

    //加载主资源包
    private static void LoadBundleManifest()
    {
        string path = GetPlatManifest();
        bundle = null;
        bundle = AssetBundle.LoadFromFile(path);
        if (bundle == null) {
            return;
        }
        // Unloading with false frees the manifest bundle but keeps the loaded manifest object
        // usable.
        manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        bundle.Unload(false);
    }

    private static string GetPlatManifest()
    {
        return Application.persistentDataPath + "/Android/Android";
    }

    //加载AB文件
    private static AssetBundle LoadAssetsBundle(string bundleName)
    {
        // Lower-casing keeps keys aligned with LoadLogic's entries. While recording, every request
        // is logged, including repeats and cached hits.
        bundleName = bundleName.ToLower();
        if (beginRecord) {
            combatRequestAssets.Add(bundleName);
        }

        // A bundle already in the dictionary, or one still loading asynchronously, is returned as
        // it is. Otherwise a new pack replaces any entry under the same name and loads synchronously.
        AssetBundle ab = GetAssetBundle(bundleName);
        if (ab != null) {
            return ab;
        }
        AssetPack loading;
        if (m_dicAllAssets.TryGetValue(bundleName, out loading) && loading.m_AssetState == AssetState.Loading && loading.m_Request != null) {
            ab = loading.m_Request.assetBundle;
            if (ab != null) {
                return ab;
            }
        }
   
        // A new pack starts with no reference, and LoadSync raises its count to 1. It replaces any
        // entry under this name, such as a pack whose earlier sync load failed and left a null
        // bundle.
        assetPack = new AssetPack(bundleName, GetBundlePath(bundleName));
        assetPack.m_AssetState = AssetState.None;
        if (m_dicAllAssets.ContainsKey(bundleName)) {
            m_dicAllAssets[bundleName] = assetPack;
        } else {
            m_dicAllAssets.Add(bundleName, assetPack);
        }
        assetPack.LoadSync();
        return assetPack.m_AssetBundle;
    }

    private void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }
    #endregion

    #region 释放
    public static void UnLoadAssets(string strName)
    {
        strName = strName.ToLower();
        // The entry is unloaded and removed whatever its reference count. Unload(false) leaves
        // assets already taken from it alive.
        if (m_dicAllAssets.ContainsKey(strName)) {
            m_dicAllAssets[strName].m_AssetBundle.Unload(false);
            m_dicAllAssets.Remove(strName);
        }
    }

    public static void UnLoadAssetsWithOutMain(bool isWithOutMain = true)	//isWithOutMain 除主包
    {
    }
    #endregion

    #region 战斗
    public static void StartCombatRecord()	//战斗ab缓存
    {
        // A second start while recording keeps the existing list. EndCombatUnload only stops
        // recording and leaves the list as it is.
        if (beginRecord) {
            return;
        }
        beginRecord = true;
        combatRequestAssets.Clear();
    }

    public static void EndCombatUnload()	//解放战斗ab缓存
    {
        beginRecord = false;
    }
    #endregion

    public static string GetBundlePath(string strName)
    {
        if (string.IsNullOrEmpty(bundlePath)) {
            bundlePath = string.Format("{0}/{1}", Application.persistentDataPath, "Android");
        }
        return Singleton<StringBuilderManager>.Instance.Append(bundlePath, "/", strName);
    }

    public List<string> GetDependenciesBundle(string strName)
    {
        if (manifest == null) {
            LoadBundleManifest();
        }
        // The result lists the bundle first and then its direct dependencies, or only the bundle
        // when no manifest is available. Names keep the caller's case.
        string[] names = manifest != null ? manifest.GetDirectDependencies(strName) : new string[0];
        targetStr.Clear();
        targetStr.Add(strName);
        if (names.Length > 0) {
            targetStr.AddRange(names);
        }

        return targetStr;
    }

    //加载所有依赖包，加载加载回调,完成消息ab包ie
    public IEnumerator IEBeforeLoad(string path, Action callBack)
    {
        // Only the first path segment, the bundle name, is used. The callback runs after that
        // bundle and its dependencies finish.
        string[] PathStr = path.Split('/');
        string strName = PathStr[0];

        //加载资源
        yield return StartCoroutine(LoadSync(strName));
        if (callBack != null) callBack();
    }

    public IEnumerator LoadSync(string strName)
    {
        List<string> strs = GetDependenciesBundle(strName);
        // ChechLoadFinish matches keys exactly while LoadLogic stores lower-cased ones, so without
        // this step a mixed-case name would never report finished.
        strs = strs.ConvertAll((x) => { return x.ToLower(); });   //需要文件名小写
        for (int i = 0; i < strs.Count; i++)
        {
            LoadLogic(strs[i]);
        }

        // Polls once per frame until every pack reaches Finish.
        while (!ChechLoadFinish(strs))
        {
            yield return null;
        }
    }

    public void LoadAsync(string strName, Action<string> cb = null)
    {
        List<string> strs = GetDependenciesBundle(strName);
        for (int i = 0; i < strs.Count; i++)
        {
            LoadLogic(strs[i], cb);
        }
    }

    //实际外部调用 字符串 以.bundle
    public void LoadLogic(string strName, Action<string> cb = null)
    {
        strName = strName.ToLower();
        if (m_dicAllAssets.ContainsKey(strName))
        {
            AssetPack pack = m_dicAllAssets[strName];
            pack.m_nRef++;
            // An existing pack gains a reference and the callback. If it has already finished, the
            // callback also runs at once, because the pack's own callback fires only at the end of
            // its load.
            if (cb != null)
            {
                pack.m_CallBack += cb;
            }

            if (pack.m_AssetState == AssetState.Finish && cb != null)
                cb(strName);
        }
        else
        {
            AssetPack pack = new AssetPack(strName, GetBundlePath(strName));
            if (cb != null)
            {
                pack.m_CallBack = cb;
            }
            pack.m_nRef = 1;
            if (!m_dicAllAssets.ContainsKey(strName))
            {
                // StartCoroutine runs LoadAsync up to its first yield immediately, so the pack is
                // already Loading with its request set by the time it is stored.
                StartCoroutine(pack.LoadAsync());
                m_dicAllAssets.Add(strName, pack);
            }
        }
    }

    public bool ChechLoadFinish(string strName)
    {
        if (m_dicAllAssets.ContainsKey(strName))
        {
            var pack = m_dicAllAssets[strName];
            return pack.m_AssetState == AssetState.Finish;
        }
        return false;
    }

    public bool ChechLoadFinish(List<string> strNames)
    {
        // Returns true only when every name has a finished entry; an empty list gives false.
        bool result = false;
        for (int i = 0; i < strNames.Count; i++)
        {
            if (m_dicAllAssets.ContainsKey(strNames[i]))
            {
                var pack = m_dicAllAssets[strNames[i]];
                if (pack.m_AssetState == AssetState.Finish)
                    result = true;
                else
                    return false;
            }
            else
                return false;
        }
        return result;
    }

    //根据名字获取
    public static AssetBundle GetAssetBundle(string strName)
    {
        // The name is matched as given, and a pack that is still loading yields null.
        if (m_dicAllAssets.ContainsKey(strName))
        {
            return m_dicAllAssets[strName].m_AssetBundle;
        }
        return null;
    }
}

/// <summary>
/// One bundle's load record: path, state, reference count, completion callbacks and the async
/// request.
/// </summary>
public class AssetPack
{
    private string m_strName;
    private string m_strLoadPath;
    public Action<string> m_CallBack;
    public int m_nRef;
    public AssetState m_AssetState;
    public AssetBundle m_AssetBundle;
    public AssetBundleCreateRequest m_Request;

    public AssetPack(string strName, string strLoadPath)
    {
        this.m_strLoadPath = strLoadPath;
        this.m_strName = strName;
    }

    public IEnumerator LoadAsync()
    {
        m_AssetState = AssetState.Loading;
        AssetBundleCreateRequest request = null;
        // Exceptions from starting the load are swallowed. Without a request, the coroutine ends
        // with the state still Loading and the callback never runs.
        try
        {
            request = AssetBundle.LoadFromFileAsync(m_strLoadPath);
        }
        catch (Exception)
        {
        }
         
        if (request == null) {
            yield break;
        }

        m_Request = request;
        yield return request;
        // On success, the bundle is stored, the state becomes Finish and every registered callback
        // receives the bundle name once.
        if (request.isDone && request.assetBundle != null)
        {
            m_AssetBundle = request.assetBundle;
            m_AssetState = AssetState.Finish;
            if (m_CallBack != null)
                m_CallBack(m_strName);
        }
    }

    public AssetBundle LoadSync()
    {
        m_AssetState = AssetState.Loading;
        // Exceptions are swallowed here too, and on failure null is returned with the state left
        // Loading. A successful load also adds one reference.
        try {
            m_AssetBundle = AssetBundle.LoadFromFile(m_strLoadPath);
        } catch (Exception) {
        }

        if (m_AssetBundle == null) {
            return null;
        }
        m_AssetState = AssetState.Finish;
        m_nRef++;
        return m_AssetBundle;
    }
}
