/*
 * Runs a client update check and applies the result. StartCheck loads the local version info,
 * downloads the server's version file and hands off to CheckVersionInfo, which raises
 * OnCheckResourceover with a level from 0 to 3. The caller then picks an update path.
 * MainVersionUpdate and SubVersionUpdate both download and install a whole APK.
 * AssetsVersionUpdate compares per-file hashes, asks about mobile data if needed, then downloads
 * the changed files. Two files in the persistent data folder carry state between runs: the local
 * version file and a cache list of files already downloaded, which lets an interrupted asset
 * update resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System;
using DG.Tweening;
using System.Text;
using UnityEngine.Events;

public class UpdateManager : MonoBehaviour {
    public event OnUpdateOverHandler OnUpdatedOver;
    public event OnUpdateErrorHandler OnUpdatedError;
    public event OnCheckResourceoverHandler OnCheckResourceover;
    public event OnVersionCheckErrorHandler OnVersionCheckError;
    /// <summary>
    /// Receives a progress fraction from 0 to 1 and a total size in KB; both download paths report
    /// in these units.
    /// </summary>
    public OnDownLoadProgress onDownLoadProgress;

    private VersionInfo serverVersionInfo;
    private VersionInfo localVersionInfo;

    /// <summary>
    /// Files to download, keyed by full server URL so the same URL is queued only once; filled by
    /// CheckHashFile and cleared by CheckVersionInfo.
    /// </summary>
    private Dictionary<string, VersionInfoBase> waitForUpdate = new Dictionary<string, VersionInfoBase>();
    private Dictionary<string, string> waitForDelete = new Dictionary<string, string>();

    /// <summary>
    /// Holds the APK size in bytes after VerisionUpdate, but the summed asset size in KB after
    /// AssetsVersionUpdate.
    /// </summary>
    public ulong updataSize;

    /// <summary>
    /// Share of the asset download already finished, as a fraction of updataSize; it only grows as
    /// files complete or are skipped.
    /// </summary>
    public float updateProgress;

    private string apkFilePath {
        get {
            return GetServerPath("Apk/无限英雄.apk");
        }
    }

    private string versionFile_Server {
        get {
            return GetServerPath("VersionFile/VersionFile.txt");
        }
    }

    /// <summary>
    /// Lives under persistentDataPath/VersionFile; a successful asset update overwrites it with the
    /// server's version info.
    /// </summary>
    private string versionFile_Local {
        get {
            return GetLocalVersionFilePath("VersionFile.txt");
        }
    }

    /// <summary>
    /// Lists, one per line, the file names already saved during an asset update, so an interrupted
    /// run can skip them; deleted once the update finishes.
    /// </summary>
    private string versionCache_Local {
        get {
            return GetLocalVersionFilePath("VersionCache.txt");
        }
    }

    /// <summary>
    /// 开始检查版本文件
    /// </summary>
    public void StartCheck() {
        // Local info must be loaded before the download, because CheckVersionInfo compares it with
        // the server data in the callback.
        localVersionInfo = GetLocalVersionInfo();
        StartCoroutine(DownLoadVersionFile(CheckVersionInfo));
    }

    /// <summary>
    /// 清空上次的检查结果
    /// </summary>
    private void ClearLastVersionFile() {
        if (localVersionInfo == null) localVersionInfo = new VersionInfo();
        // Takes the server's main and sub versions but sets the asset version to "0". On the next
        // check the main and sub versions match, so a server asset version other than "0" gives
        // level 1 and starts an asset update.
        localVersionInfo.mainVersion = serverVersionInfo.mainVersion;
        localVersionInfo.subVersion = serverVersionInfo.subVersion;
        localVersionInfo.assetsVersion = "0";

        File.WriteAllText(versionFile_Local, JsonConvert.SerializeObject(localVersionInfo));
    }

    /// <summary>
    /// 获取本地的版本信息
    /// </summary>
    /// <returns></returns>
    private VersionInfo GetLocalVersionInfo() {
        // GetLocalVersionFilePath with an empty name returns the folder path with its trailing
        // slash removed.
        if (!Directory.Exists(GetLocalVersionFilePath(string.Empty))) Directory.CreateDirectory(GetLocalVersionFilePath(string.Empty));
        if (File.Exists(versionFile_Local)) {
            string json = File.ReadAllText(versionFile_Local);
            return JsonConvert.DeserializeObject<VersionInfo>(json);
        } else {
            // With no saved file yet, the version file built into Resources serves as the starting
            // local state.
            var textFile = Resources.Load<TextAsset>("VersionFile/VersionFile");
            return JsonConvert.DeserializeObject<VersionInfo>(textFile.text);
        }
    }

    /// <summary>
    /// 下载服务器版本信息文件
    /// </summary>
    /// <param name="onDownLoadFinish"></param>
    /// <returns></returns>
    IEnumerator DownLoadVersionFile(System.Action onDownLoadFinish) {
        WWW www = new WWW(versionFile_Server);
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) {
            if (OnVersionCheckError != null) {
                OnVersionCheckError("请检查网络状态...");
            } else {
                Debug.LogError(www.error);
            }
        }
        if (www.isDone) {
            serverVersionInfo = JsonConvert.DeserializeObject<VersionInfo>(www.text);
        }
        // The callback runs even after an error; CheckVersionInfo then returns early if no server
        // info was parsed.
        if (onDownLoadFinish != null) onDownLoadFinish();
    }



    /// <summary>
    /// 比较两份版本文件是否一致 返回需要更新的文件列表
    /// </summary>
    public void CheckVersionInfo() {
        //清空上次检查结果
        waitForUpdate.Clear();
        // Returns without raising any event when the server data is missing, so listeners hear
        // nothing in that case.
        if (serverVersionInfo == null || serverVersionInfo.versionInfoList == null) return;
        if (localVersionInfo == null) {
            // Levels are checked from most to least severe: 3 means no local info or a different
            // main version, 2 a different sub version, 1 a different asset version and 0 all
            // equal.
            if (OnCheckResourceover != null) OnCheckResourceover(3);
        } else if (localVersionInfo.mainVersion != serverVersionInfo.mainVersion) {
            if (OnCheckResourceover != null) OnCheckResourceover(3);
        } else if (localVersionInfo.subVersion != serverVersionInfo.subVersion) {
            if (OnCheckResourceover != null) OnCheckResourceover(2);
        } else if (localVersionInfo.assetsVersion != serverVersionInfo.assetsVersion) {
            if (OnCheckResourceover != null) OnCheckResourceover(1);
        } else if (localVersionInfo.assetsVersion == serverVersionInfo.assetsVersion
                  && localVersionInfo.subVersion == serverVersionInfo.subVersion
                  && localVersionInfo.mainVersion == serverVersionInfo.mainVersion) {
            if (OnCheckResourceover != null) OnCheckResourceover(0);
        }
    }

    /// <summary>
    /// 执行大版本更新
    /// </summary>
    public void MainVersionUpdate() {
        VerisionUpdate();
    }

    /// <summary>
    /// 执行小版本更新
    /// </summary>
    public void SubVersionUpdate() {
        VerisionUpdate();
    }

    /// <summary>
    /// 强制更新（马甲包问题）
    /// </summary>
    private void VerisionUpdate() {
        // For example, main version "2" and sub version "5" give Apk/2/5/ and then the APK name,
        // under the server base.
        string apkPath = GetServerPath(string.Format("{0}/{1}/{2}/{3}", "Apk",
                                                    serverVersionInfo.mainVersion,
                                                    serverVersionInfo.subVersion,
                                                    "无限英雄.apk"));
        Debug.Log(apkPath);
        var req = System.Net.WebRequest.Create(apkPath);
        req.Method = "HEAD";
        // A HEAD request returns only headers, so ContentLength gives the APK size in bytes before
        // the download. GetResponse waits for the reply on the calling thread.
        var res = req.GetResponse();
        updataSize = (ulong)res.ContentLength;
        StartCoroutine(DownApkFile(apkPath));
    }

    IEnumerator DownApkFile(string url) {
        WWW www = new WWW(url);
        while (true) {
            // Polls once per frame. It passes the size converted to KB to match the asset path.
            if (onDownLoadProgress != null) {
                //设置下载状态
                onDownLoadProgress(www.progress, updataSize / 1024);
            }
            if (www.isDone) {
                break;
            }
            yield return null;
        }
        if (!string.IsNullOrEmpty(www.error)) {
            if (OnUpdatedError != null) {
                OnUpdatedError(www.error);
            }
            yield break;
        }
        try {
            string path = Application.persistentDataPath + "/无限英雄.apk";
            File.WriteAllBytes(path, www.bytes);
            // The version file is rewritten only if handing the APK to the activity threw no
            // exception. Failures while writing the file are logged and not re-raised.
            if (InstallAPK(path)) {
                ClearLastVersionFile();
            }
        } catch (Exception e) {
            Debug.Log(e);
        }
    }


    /// <summary>
    /// 安装下载的APK
    /// </summary>
    public bool InstallAPK(System.String path) {
        try {
            // Calls a method named installApp on the current Unity activity through JNI. Any
            // exception, including a missing method, is caught and turned into false.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("installApp", path);
            Debug.Log("Install New Apk Ok");
            return true;
        } catch (System.Exception e) {
            Debug.LogError("Error Install APK:" + e.Message + " -- " + e.StackTrace);
            return false;
        }
    }

    /// <summary>
    /// 资源更新
    /// </summary>
    public void AssetsVersionUpdate() {
        // Fills waitForUpdate; it relies on CheckVersionInfo having cleared it earlier.
        CheckHashFile();
        if (waitForUpdate.Count <= 0) {
            if (OnUpdatedOver != null) {
                OnUpdatedOver();
            }
            return;
        }
        updataSize = 0;
        foreach (VersionInfoBase versionInfo in waitForUpdate.Values) {
            // Each size is cut to whole KB before summing, so a 1500-byte file counts as 1 KB and
            // a file under 1024 bytes counts as 0.
            updataSize += (ulong)versionInfo.fileSize / 1024;
        }
        DetectionUserNetworkType(StartUpdateData, updataSize);
    }

    private void StartUpdateData() {
        StartCoroutine(ResourceUpdate());
    }


    /// <summary>
    /// 根据网络环境检测资源是否更新
    /// </summary>
    /// <param name="action"></param>
    public void DetectionUserNetworkType(System.Action action, float dataSize) {
        //判断网络类型
        switch (Application.internetReachability) {
            // With no network the action is never run and no event is raised.
            case NetworkReachability.NotReachable: break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                //弹出界面提示玩家
                CommonParameter comT = new CommonParameter(null, null, null);
                comT.mTitle = "网络检测";
                // dataSize is in KB and integer division shows whole MB: 2500 KB shows as 2.
                comT.mContent = string.Format("当前需要下载资源大小为{0}M,是否继续使用流量下载?", (int)dataSize / 1024);
                comT.mConfirmEvent = () => { action(); };
                GameObject window3 = Resources.Load("FirstAtlas/UINetworkPopup") as GameObject;
                // Requires a scene object named "UI Root"; the popup is attached under it with
                // NGUITools.AddChild. The download starts only from the confirm callback.
                GameObject root3 = GameObject.Find("UI Root").gameObject;
                GameObject m3 = NGUITools.AddChild(root3, window3);
                UINetworkPop mwindow3 = m3.AddComponent<UINetworkPop>();
                mwindow3.OnInit(comT);
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                action();
                break;
        }
    }

    /// <summary>
    /// 获取需要下载的文件列表
    /// </summary>
    private void CheckHashFile() {
        //服务器上的文件
        foreach (VersionInfoBase serverInfo in serverVersionInfo.versionInfoList) {
            // Entries with fileState 0 are never downloaded.
            if (serverInfo.fileState == 0) {
                continue;
            }
            //本地的文件
            VersionInfoBase localInfo = localVersionInfo.versionInfoList == null ? null : localVersionInfo.versionInfoList.Find(x => { return x.fileName == serverInfo.fileName; });
            // The dot-separated fileVersion becomes folder segments: "1.2.3" gives Android/1/2/3/,
            // then the file name, under the server base.
            string[] filePath = serverInfo.fileVersion.Split('.');
            string dri = GetServerResourcesPath(filePath);
            string fileDirectory = string.Format("{0}/{1}", dri, serverInfo.fileName);
            // A file is queued when the local list lacks its name or its hash differs. Files that
            // exist only locally are left untouched.
            if (localInfo == null) {
                //远程有，本地没有，下载
                if (!waitForUpdate.ContainsKey(fileDirectory)) {
                    waitForUpdate.Add(fileDirectory, serverInfo);
                }
            } else if (localInfo.fileHash != serverInfo.fileHash) {
                //比较 fileHash 不同 下载
                if (!waitForUpdate.ContainsKey(fileDirectory)) {
                    waitForUpdate.Add(fileDirectory, serverInfo);
                }
            }
        }
    }

    /// <summary>
    /// 资源更新
    /// </summary>
    IEnumerator ResourceUpdate() {
        updateProgress = 0f;
        // Returns null when no cache file exists, which is why the check below tests for null.
        List<string> localCache = localCacheRecord();
        foreach (var item in waitForUpdate) {
            if (localCache != null && localCache.Contains(item.Value.fileName)) {
                // A file already in the cache adds its full share at once, so resumed runs start
                // with the right progress.
                updateProgress += item.Value.fileSize / 1024f / updataSize;
                if (onDownLoadProgress != null) onDownLoadProgress(updateProgress, updataSize);
                continue;
            }
            WWW www = new WWW(item.Key);
            while (true) {
                // Share of this file in the total: a 512 KB file in a 2048 KB update gives 0.25,
                // so at half downloaded the report is updateProgress + 0.125.
                float itemPro = item.Value.fileSize / 1024f / updataSize;
                // Files whose share is 0.0001 or less report no progress and add nothing to
                // updateProgress.
                if (itemPro > 0.0001) {
                    float p = www.progress * itemPro;
                    float total = updateProgress + p;
                    if (onDownLoadProgress != null) {
                        onDownLoadProgress(total, updataSize);
                    }
                    if (www.progress >= 1f) {
                        // The share is added to updateProgress only when the file is complete, so
                        // partial progress is never counted twice.
                        updateProgress = total;
                    }
                }
                if (www.isDone) break;
                yield return null;
            }
            if (!string.IsNullOrEmpty(www.error)) {
                if (OnUpdatedError != null) {
                    OnUpdatedError("下载出现错误请重试...");
                }
                // Stops on the first failure. The cache keeps the files already saved, so a retry
                // skips them.
                yield break;
            }
            string[] tempPath = item.Value.fileName.Split('/');
            StringBuilder builder = new StringBuilder();
            // Drops the last segment to get the folder: "ui/main/a.ab" gives "ui/main". A name
            // with no slash gives an empty folder, which maps to the assets root.
            for (int i = 0; i < tempPath.Length; i++) {
                if (i < tempPath.Length - 1)
                    builder.AppendFormat("{0}/", tempPath[i]);
            }
            if (builder.Length > 0) builder.Remove(builder.Length - 1, 1);
            string dirPath = GetLocalAssetsPath(builder.ToString());
            if (!Directory.Exists(dirPath)) Directory.CreateDirectory(dirPath);
            string itemPath = GetLocalAssetsPath(item.Value.fileName);
            File.WriteAllBytes(itemPath, www.bytes);
            // The name is recorded only after its bytes are written. If the run stops between the
            // two steps, the file is downloaded again next time.
            File.AppendAllText(versionCache_Local, item.Value.fileName + "\n");
        }
        yield return new WaitForEndOfFrame();
        // The server info becomes the local version only after every file is saved. The cache is
        // deleted afterwards, so the next update starts with no skipped files.
        File.WriteAllText(versionFile_Local, JsonConvert.SerializeObject(serverVersionInfo));
        File.Delete(versionCache_Local);
        yield return new WaitForEndOfFrame();
        if (OnUpdatedOver != null) {
            OnUpdatedOver();
        }
    }


    /// <summary>
    /// 读取更新路程缓存记录
    /// </summary>
    /// <returns></returns>
    private List<string> localCacheRecord() {
        if (File.Exists(versionCache_Local)) {
            List<string> files = new List<string>(File.ReadAllLines(versionCache_Local));
            return files;
        }
        return null;
    }

    /// <summary>
    /// 局部玩家使用的本地
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private IEnumerator GetStreamingFile(string path) {
        // Parses a version file fetched from the given path into localVersionInfo. On error it
        // only logs and leaves localVersionInfo unchanged.
        WWW www = new WWW(path);
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) {
            Debug.Log(www.error);
            yield break;
        }
        Debug.Log(www.text);
        localVersionInfo = JsonConvert.DeserializeObject<VersionInfo>(www.text);
    }



    /// <summary>
    /// 在服务器上的路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private string GetServerPath(string path) {
        // The base address comes from the "UpdateServer" PlayerPrefs key, with a built-in default
        // when the key is not set.
        return string.Format("{0}/{1}", PlayerPrefs.GetString("UpdateServer", "http://127.0.0.1:8700/ClientUpdate"), path);
    }

    /// <summary>
    /// 获取服务器上的资源路径
    /// </summary>
    /// <returns>The server resources path.</returns>
    /// <param name="path">0V0</param>
    private string GetServerResourcesPath(params string[] path) {
        StringBuilder builder = new StringBuilder();
        // For example, ("1","2") gives "Android/1/2"; with no arguments the result is "Android/".
        builder.Append("Android/");
        for (int i = 0; i < path.Length; i++) {
            builder.Append(path[i]);
            if (i < path.Length - 1) {
                builder.Append("/");
            }
        }
        return GetServerPath(builder.ToString());
    }

    /// <summary>
    /// 本地VersionFile路径
    /// </summary>
    /// <returns>The local version file path.</returns>
    /// <param name="fileName">File name.</param>
    private string GetLocalVersionFilePath(string fileName = "") {
        string path = string.Empty;
        // Only the editors and Android get a path. Other platforms leave it empty.
        switch (Application.platform) {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, "VersionFile", fileName);
                break;
            case RuntimePlatform.IPhonePlayer:
                break;
            case RuntimePlatform.Android:
                path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, "VersionFile", fileName);
                break;
        }
        // An empty name leaves a trailing slash from the format string; this strips it so the
        // result names the folder itself.
        if (string.IsNullOrEmpty(fileName)) path = path.Substring(0, path.Length - 1);
        return path;
    }


    private string GetClientVersionFilePath(string fileName) {
        string path = string.Empty;
        switch (Application.platform) {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                // Same layout as the local version file, but rooted at streamingAssetsPath, the
                // build's read-only bundled folder.
                path = string.Format("{0}/{1}/{2}", Application.streamingAssetsPath, "VersionFile", fileName);
                break;
            case RuntimePlatform.IPhonePlayer:
                break;
            case RuntimePlatform.Android:
                path = string.Format("{0}/{1}/{2}", Application.streamingAssetsPath, "VersionFile", fileName);
                break;
        }
        return path;
    }


    private string GetLocalAssetsPath(string fileName = "") {
        string path = string.Empty;
        switch (Application.platform) {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                // Both editors store assets in a folder named "Windows", Android in "Android". As
                // with the version path, an empty name returns the folder without a trailing
                // slash.
                path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, "Windows", fileName);
                break;
            case RuntimePlatform.IPhonePlayer:
                break;
            case RuntimePlatform.Android:
                path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, "Android", fileName);
                break;
        }
        if (string.IsNullOrEmpty(fileName)) path = path.Substring(0, path.Length - 1);
        return path;
    }
}
