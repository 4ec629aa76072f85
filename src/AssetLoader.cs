/*
 * Keeps its own dictionary of AssetPack entries, separate from AssetBundleLoader's static one,
 * keyed by name as given and loaded from a caller-supplied path. LoadAsync starts a pack's async
 * load on a coroutine hosted by Globals.Instance, or adds a reference and callback to an existing
 * pack. LoadSync wraps LoadAsync in a coroutine that waits until the pack reports Finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class AssetLoader
{
    //所有资源
    private Dictionary<string, AssetPack> m_dicAllAssets = new Dictionary<string, AssetPack>();
    //加载ab包同步
    public IEnumerator LoadSync(string strName, string strPath)
    {
        // No callback is passed; completion is detected by polling each frame.
        LoadAsync(strName, strPath, null);
        while (!ChechLoadFinish(strName))
        {
            yield return null;
        }
    }

    //加载ab包
    public void LoadAsync(string strName, string strPath, Action<string> cb)
    {
        if (m_dicAllAssets.ContainsKey(strName))
        {
            AssetPack pack = m_dicAllAssets[strName];
            pack.m_nRef++;
            pack.m_CallBack += cb;
            if (pack.m_AssetState == AssetState.Finish)
            {
                cb(strName);
            }
        }
        else
        {
            AssetPack pack = new AssetPack(strName, strPath);
            pack.m_CallBack = cb;
            pack.m_nRef = 1;
            Globals.Instance.StartCoroutine(pack.LoadAsync());
            m_dicAllAssets.Add(strName, pack);
        }
    }

    //卸载ab包
    public void Unload(string strName, Action<string> cb)
    {
    }
    //判断载入是否完成
    public bool ChechLoadFinish(string strName)
    {
        if (m_dicAllAssets.ContainsKey(strName))
        {
            AssetPack pack = m_dicAllAssets[strName];
            return pack.m_AssetState == AssetState.Finish;
        }
        return false;
    }
    //根据名字获取
    public AssetBundle GetAssetBundle(string strName)
    {
        if (m_dicAllAssets.ContainsKey(strName))
        {
            return m_dicAllAssets[strName].m_AssetBundle;
        }
        return null;
    }
}
