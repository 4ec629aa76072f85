using UnityEngine;

/// <summary>
/// Loads assets by their path under the Resources folder.
/// </summary>
public class ResourcesLoader
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public static Object Load(string path)
    {
        return Load<Object>(path);
    }
}
