/*
 * Keeps a date for each user and activity id in a static list that mirrors a JSON file under the
 * app's persistent data path. Each public method first loads the file whenever the list is empty,
 * then works on the list. Every change rewrites the whole file through SaveCache. Dates are stored
 * as short-date strings in the current culture and parsed back by GetExpirationDate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class ActivityCache : MonoBehaviour
{
    /// <summary>
    /// One record per user. The dictionary maps an activity id to a date string.
    /// </summary>
    class ExpirationData
    {
        public UInt32 userId;  //by curUserId
        public Dictionary<UInt32, string> expirationDateDic;
    }
    static List<ExpirationData> ExpirationDateList = new List<ExpirationData>();

    public static void AddExpirationDate(UInt32 userId, UInt32 activityId)
    {
        DateTime _serTime = GameUtils.GetServerTime();
        // The stored date is one day after the current server time, formatted with the short date
        // pattern "d". For example, a server time on the 10th stores the 11th.
        DateTime tempDate = _serTime.AddDays(1);
        AddExpirationDate(userId, activityId, tempDate.ToString("d"));
    }

    public static void AddExpirationDate(UInt32 userId, UInt32 activityId, string date)
    {
        if(ExpirationDateList.Count <= 0)
        {
            LoadCache();
        }
        // An existing user's entry for the activity is overwritten, and an unknown user gets a new
        // record.
        ExpirationData _findItem = ExpirationDateList.Find(delegate (ExpirationData temp) { return temp.userId == userId; });
        if (_findItem != null)
        {
            if (_findItem.expirationDateDic.ContainsKey(activityId))
            {
                _findItem.expirationDateDic[activityId] = date;
            }
            else
            {
                _findItem.expirationDateDic.Add(activityId, date);
            }
        }
        else
        {
            _findItem = new ExpirationData();
            _findItem.userId = userId;
            _findItem.expirationDateDic = new Dictionary<UInt32, string>();
            _findItem.expirationDateDic.Add(activityId, date);
            ExpirationDateList.Add(_findItem);
        }
        SaveCache();
    }

    public static DateTime GetExpirationDate(UInt32 userId, UInt32 activityId)
    {
        if(ExpirationDateList.Count <= 0)
        {
            LoadCache();
        }
        ExpirationData _item = ExpirationDateList.Find(delegate (ExpirationData temp) { return temp.userId == userId; });
        if (_item != null && _item.expirationDateDic.ContainsKey(activityId))
        {
            return DateTime.Parse(_item.expirationDateDic[activityId]);
        }
        // DateTime.MinValue means no date is stored for this user and activity.
        return DateTime.MinValue;
    }

    public static void ClearExpirationDate(UInt32 userId = 0)
    {
        if (ExpirationDateList.Count <= 0)
        {
            LoadCache();
        }
        // Every user's entries are removed, and an empty list is written back to the file.
        ExpirationDateList.Clear();
        SaveCache();
    }

    public static void LoadCache()
    {
        FileStream fs = null;
        string path = string.Format("{0}/ActivityCache.data", Application.persistentDataPath);
        try
        {
            if (File.Exists(path))
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                if (fs != null)
                {
                    int length = (int)fs.Length;
                    byte[] buffer = new byte[length];
                    fs.Read(buffer, 0, length);
                    string list = Encoding.UTF8.GetString(buffer);
                    // A file holding a JSON null yields an empty list rather than null.
                    ExpirationDateList = JsonConvert.DeserializeObject<List<ExpirationData>>(list) ?? new List<ExpirationData>();
                }
            }
        }
        catch (Exception e)
        {
            File.Delete(path);
            Debug.LogError("Load Activity Cache failed, Exception:" + e.Message);
        }

        if (fs != null)
        {
            fs.Close();
        }
    }

    public static void SaveCache()
    {
        FileStream fs = null;
        try
        {
            string path = string.Format("{0}/ActivityCache.data", Application.persistentDataPath);
            // FileMode.Create replaces any existing file, so the file is overwritten with the full
            // list.
            fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
            if (fs != null)
            {
                string list = JsonConvert.SerializeObject(ExpirationDateList);
                byte[] buffer = Encoding.UTF8.GetBytes(list);
                fs.Write(buffer, 0, buffer.Length);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Save Activity Cache failed, Exception:" + e.Message);
        }

        if (fs != null)
        {
            fs.Flush();
            fs.Close();
        }
    }
}
