/*
 * Generic singleton base: Awake stores this object as the static instance, which stays null before
 * any Awake and is replaced by each later Awake.
 */
using UnityEngine;

public abstract class AbsBehaviour<T> : MonoBehaviour where T : AbsBehaviour<T>
{
    private static T _instance;

    public static T instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this as T;
    }
}
