using System.IO;
using Ixnotia;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The player's settings (account, server, sound) and the local data of each account, kept with
/// protobuf-net in persistentDataPath. The Set calls mark the settings changed; Globals writes
/// them when the application quits.
/// </summary>
public static class GameSetting
{
    public static GameSettingData Data = new GameSettingData();

    /// <summary>
    /// Set when a setting changed and the file is to be written.
    /// </summary>
    public static bool UpdateNow = false;

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "GameSetting.bytes"); }
    }

    public static void ReadConfigFile()
    {
        Data = new GameSettingData();
        if (File.Exists(FilePath))
        {
            using (FileStream stream = File.OpenRead(FilePath))
            {
                Data = Serializer.Deserialize<GameSettingData>(stream);
            }
        }
    }

    public static void WriteConfigFile()
    {
        using (FileStream stream = File.Create(FilePath))
        {
            Serializer.Serialize(stream, Data);
        }
    }

    /// <summary>
    /// The local data of the account that logged on, made when it has none yet.
    /// </summary>
    public static UserLocalData LocalData
    {
        get
        {
            uint id = (uint)Data.acountid;
            UserLocalData local = Data.userLocalData.Find(d => d.acountid == id);
            if (local == null)
            {
                local = new UserLocalData();
                local.acountid = id;
                Data.userLocalData.Add(local);
                UpdateNow = true;
            }
            return local;
        }
    }

    public static void SetMusic(bool enable)
    {
        Data.EnableMusic = enable;
        UpdateNow = true;
    }

    public static void SetAudio(bool enable)
    {
        Data.EnableAudio = enable;
        UpdateNow = true;
    }

    public static bool IsPlayFunctionOpen(uint key)
    {
        FunctionOpen open = LocalData.FunctionOpenAni.Find(f => f.key == key);
        return open != null && open.isPlay;
    }

    public static void SetFunctionOpenAni(uint key, bool isPlay = true)
    {
        FunctionOpen open = LocalData.FunctionOpenAni.Find(f => f.key == key);
        if (open == null)
        {
            open = new FunctionOpen();
            open.key = key;
            LocalData.FunctionOpenAni.Add(open);
        }
        open.isPlay = isPlay;
        UpdateNow = true;
    }

    public static void SetLockMapAni_1(uint world)
    {
        AddOnce(LocalData.LockAnimation_1, world);
    }

    public static void SetLockMapAni_2(uint world)
    {
        AddOnce(LocalData.LockAnimation_2, world);
    }

    public static void SetWorldFinishAni(uint chapter)
    {
        AddOnce(LocalData.WorldUnlockAni, chapter);
    }

    public static void SetChapterFinishAni(uint map)
    {
        AddOnce(LocalData.ChapterFinishAni, map);
    }

    public static void SetSweepExpOverflowAlert(uint alert)
    {
        LocalData.SweepExpOverflowAlert = alert;
        UpdateNow = true;
    }

    public static void SetCloseExpOverflowAlertTime(ulong time)
    {
        LocalData.CloseExpOverflowAlertTime = time;
        UpdateNow = true;
    }

    private static void AddOnce(System.Collections.Generic.List<uint> list, uint id)
    {
        if (!list.Contains(id))
        {
            list.Add(id);
        }
        UpdateNow = true;
    }
}
