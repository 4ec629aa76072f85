using System.IO;
using Ixnotia;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Data the game caches between runs (the server list, shown dialogs), kept with protobuf-net in
/// persistentDataPath.
/// </summary>
public static class GameCache
{
    private static CacheData mData;

    /// <summary>
    /// Set when the cache changed and the file is to be written.
    /// </summary>
    public static bool UpdateNow = false;

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "GameCache.bytes"); }
    }

    public static CacheData Data
    {
        get
        {
            if (mData == null)
            {
                mData = new CacheData();
                if (File.Exists(FilePath))
                {
                    using (FileStream stream = File.OpenRead(FilePath))
                    {
                        mData = Serializer.Deserialize<CacheData>(stream);
                    }
                }
            }
            return mData;
        }
    }

    public static void SaveCacheData()
    {
        using (FileStream stream = File.Create(FilePath))
        {
            Serializer.Serialize(stream, Data);
        }
    }
}
