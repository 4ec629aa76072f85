/*
 * Loads three bundles one after another in a coroutine, each waiting until the previous one
 * finishes, and moves a progress value through 0, 30, 60 and 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DemoSync : MonoBehaviour
{
    AssetLoader al = new AssetLoader();
    int m_nProgress = 0;
    public void LoadBattleScene()
    {
        StartCoroutine("LoadBattleSceneAsync");
    }

    private IEnumerator LoadBattleSceneAsync()
    {
        m_nProgress = 0;

        yield return al.LoadSync("battlescene.ab", "路径");
        m_nProgress = 30;

        yield return al.LoadSync("player.ab", "路径");
        m_nProgress = 60;

        yield return al.LoadSync("music.ab", "路径");
        m_nProgress = 100;
    }
}
