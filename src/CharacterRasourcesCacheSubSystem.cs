using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps scene objects that are costly to build, made once and reused by name (their Resources
/// path): the combat show of the idle screen (CombatPanel/CombatShow), made when the teams are
/// known at logon so that the idle screen opens without loading it.
/// </summary>
public class CharacterRasourcesCacheSubSystem : MonoBehaviour
{
    private const string CombatShowPath = "CombatPanel/CombatShow";

    private Dictionary<string, GameObject> mCache = new Dictionary<string, GameObject>();

    /// <summary>
    /// The object kept under that name, or null when there is none or it was destroyed.
    /// </summary>
    public GameObject GetGameObjectByName(string name)
    {
        GameObject go;
        if (mCache.TryGetValue(name, out go) && go != null)
        {
            return go;
        }
        return null;
    }

    /// <summary>
    /// Makes the combat show, hidden, unless one is kept already.
    /// </summary>
    public void CacheShowCombatBG()
    {
        if (GetGameObjectByName(CombatShowPath) != null)
        {
            return;
        }
        GameObject prefab = ResourcesLoader.Load<GameObject>(CombatShowPath);
        if (prefab == null)
        {
            return;
        }
        GameObject go = Instantiate(prefab);
        go.SetActive(false);
        mCache[CombatShowPath] = go;
    }
}
