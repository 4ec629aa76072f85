/*
 * Looks up fixed IDs for small integer keys through a singleton-held dictionary. The table is
 * filled lazily on the first lookup that finds it empty. After that, each lookup is a plain
 * dictionary read. Unknown keys log an error and return 0.
 */
using System.Collections.Generic;
using UnityEngine;

//领域内固定ID数据
public class FixationIDData : Singleton<FixationIDData>
{

    /// <summary>
    /// Maps each key to its fixed ID; stays empty until a lookup triggers AddDicItem.
    /// </summary>
    Dictionary<uint, uint> fixationIDDic = new Dictionary<uint, uint>();

    /// <summary>
    /// Keys must match the FixationIDType values; for example, DispatchTicket_1 (5) maps to 127016.
    /// </summary>
    private void AddDicItem()
    {
        uint fixationID = default(uint);
        fixationID = 127008;
        // Add throws on a duplicate key, so this method must only run while the dictionary is
        // empty, which GetFixationID checks.
        fixationIDDic.Add(1, fixationID);
        fixationID = 127009;
        fixationIDDic.Add(2, fixationID);
        fixationID = 127010;
        fixationIDDic.Add(3, fixationID);
        fixationID = 127011;
        fixationIDDic.Add(4, fixationID);
        fixationID = 127016;
        fixationIDDic.Add(5, fixationID);
        fixationID = 127017;
        fixationIDDic.Add(6, fixationID);
        fixationID = 127018;
        fixationIDDic.Add(7, fixationID);
        fixationID = 270001;
        fixationIDDic.Add(8, fixationID);
        fixationID = 270002;
        fixationIDDic.Add(9, fixationID);
    }

    public uint GetFixationID(FixationIDType key)
    {
        // The cast uses the enum's numeric value, so each enum value must equal its dictionary
        // key.
        return GetFixationID((uint)key);
    }

    public uint GetFixationID(uint key)
    {
        if(fixationIDDic.Count > 0 && fixationIDDic.ContainsKey(key))
        {
            return fixationIDDic[key];
        }
        else
        {
            // On the first call, for example with key 8, the dictionary is empty, so all nine
            // entries are added and 270001 is returned.
            if(fixationIDDic.Count == 0)
            {
                AddDicItem();
            }
            if(fixationIDDic.ContainsKey(key))
            {
                return fixationIDDic[key];
            }
            else
            {
                // A return of 0 signals a missing key.
                Debug.LogErrorFormat("FixationID is Error,ID = {0}", key);
                return 0;
            }
        }
    }
}
