using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps recycled objects by name for reuse. GetObj gives a pooled object of that name, or a new
/// one from the prefab at path, active under parent; RecycleObj hides an object and keeps it.
/// </summary>
public class ObjectPool
{
    private static ObjectPool mInstance;
    private Dictionary<string, Queue<GameObject>> mPool = new Dictionary<string, Queue<GameObject>>();

    public static ObjectPool GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new ObjectPool();
        }
        return mInstance;
    }

    public GameObject GetObj(string path, string name, GameObject parent)
    {
        Queue<GameObject> queue;
        GameObject obj = null;
        if (mPool.TryGetValue(name, out queue))
        {
            while (queue.Count > 0 && obj == null)
            {
                obj = queue.Dequeue();
            }
        }
        if (obj == null)
        {
            GameObject prefab = ResourcesLoader.Load<GameObject>(path);
            if (prefab == null)
            {
                return null;
            }
            obj = Object.Instantiate(prefab);
            obj.name = name;
        }
        obj.transform.SetParent(parent.transform, false);
        obj.SetActive(true);
        return obj;
    }

    public void RecycleObj(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        obj.SetActive(false);
        Queue<GameObject> queue;
        if (!mPool.TryGetValue(obj.name, out queue))
        {
            queue = new Queue<GameObject>();
            mPool[obj.name] = queue;
        }
        queue.Enqueue(obj);
    }
}
