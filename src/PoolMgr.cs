using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The effect pools of the fights. spawnPool keeps copies of prefabs that a skill holds,
/// spawnPoolByName copies of the effects named in the tables (Resources "Effect/&lt;name&gt;").
/// A despawned copy is hidden and given out again by the next spawn of its prefab.
/// </summary>
public static class PoolMgr
{
    public class SpawnPool
    {
        private readonly Dictionary<string, List<Transform>> free = new Dictionary<string, List<Transform>>();
        private readonly Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();

        /// <summary>
        /// A copy of prefab at pos and rot, active.
        /// </summary>
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            if (prefab == null)
            {
                return null;
            }
            return Spawn(prefab.gameObject, prefab.name, pos, rot);
        }

        internal bool Owns(Transform instance)
        {
            return instance != null && spawned.ContainsKey(instance);
        }

        internal Transform Spawn(GameObject prefab, string key, Vector3 pos, Quaternion rot)
        {
            Transform instance = null;
            List<Transform> list;
            if (free.TryGetValue(key, out list))
            {
                while (list.Count > 0 && instance == null)
                {
                    instance = list[list.Count - 1];
                    list.RemoveAt(list.Count - 1);
                }
            }
            if (instance == null)
            {
                GameObject go = Object.Instantiate(prefab);
                go.name = key;
                instance = go.transform;
                instance.parent = Root;
            }
            spawned[instance] = key;
            instance.position = pos;
            instance.rotation = rot;
            instance.gameObject.SetActive(true);
            return instance;
        }

        /// <summary>
        /// Hides instance and keeps it for the next spawn of its prefab.
        /// </summary>
        public void Despawn(Transform instance)
        {
            string key;
            if (instance == null || !spawned.TryGetValue(instance, out key))
            {
                return;
            }
            spawned.Remove(instance);
            instance.gameObject.SetActive(false);
            List<Transform> list;
            if (!free.TryGetValue(key, out list))
            {
                list = new List<Transform>();
                free.Add(key, list);
            }
            list.Add(instance);
        }

        /// <summary>
        /// Despawns instance after delay seconds.
        /// </summary>
        public void Despawn(Transform instance, float delay)
        {
            ActorManager host = Globals.Instance != null ? Globals.Instance.ActorMgr : null;
            if (delay <= 0f || host == null || !host.isActiveAndEnabled)
            {
                Despawn(instance);
                return;
            }
            host.StartCoroutine(DelayDespawn(instance, delay));
        }

        public void DespawnAll()
        {
            List<Transform> all = new List<Transform>(spawned.Keys);
            for (int i = 0; i < all.Count; i++)
            {
                Despawn(all[i]);
            }
            spawned.Clear();
        }

        private IEnumerator DelayDespawn(Transform instance, float delay)
        {
            yield return new WaitForSeconds(delay);
            Despawn(instance);
        }
    }

    public static SpawnPool spawnPool = new SpawnPool();
    public static SpawnPool spawnPoolByName = new SpawnPool();

    private static Transform root;

    /// <summary>
    /// The object the copies live under; it stays from scene to scene.
    /// </summary>
    private static Transform Root
    {
        get
        {
            if (root == null)
            {
                GameObject go = new GameObject("PoolMgr");
                Object.DontDestroyOnLoad(go);
                root = go.transform;
            }
            return root;
        }
    }

    /// <summary>
    /// A copy of the effect named name (Resources "Effect/name").
    /// </summary>
    public static Transform Spawn(string name, Vector3 pos, Quaternion rot)
    {
        if (string.IsNullOrEmpty(name) || name == "0")
        {
            return null;
        }
        GameObject prefab = ResourcesLoader.Load<GameObject>("Effect/" + name);
        if (prefab == null)
        {
            return null;
        }
        return spawnPoolByName.Spawn(prefab, name, pos, rot);
    }

    /// <summary>
    /// A copy of a particle effect prefab.
    /// </summary>
    public static Transform SpawnParticleSystem(Transform prefab, Vector3 pos, Quaternion rot)
    {
        return spawnPool.Spawn(prefab, pos, rot);
    }

    /// <summary>
    /// Gives instance back to the pool that made it.
    /// </summary>
    public static void Despawn(Transform instance)
    {
        if (spawnPoolByName.Owns(instance))
        {
            spawnPoolByName.Despawn(instance);
        }
        else
        {
            spawnPool.Despawn(instance);
        }
    }
}
