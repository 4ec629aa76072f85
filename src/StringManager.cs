using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's text by key. The client table (StringTable/ClientStringTable) holds the UI text,
/// the server table (StringTable/StringTable) the text of the servers' error codes. Each is a
/// text file of key=value lines, "\n" in a value standing for a line break. A key that is missing
/// gives the key itself.
/// </summary>
public class StringManager : Singleton<StringManager>
{
    private Dictionary<string, string> mClientStrings = new Dictionary<string, string>();
    private Dictionary<string, string> mServerStrings = new Dictionary<string, string>();

    public void LoadClientStringTable()
    {
        Load("StringTable/ClientStringTable", mClientStrings);
    }

    public void LoadStringTable()
    {
        Load("StringTable/StringTable", mServerStrings);
    }

    private void Load(string path, Dictionary<string, string> table)
    {
        table.Clear();
        TextAsset asset = ResourcesLoader.Load<TextAsset>(path);
        if (asset == null)
        {
            Debug.LogError("String table not found: " + path);
            return;
        }
        foreach (string line in asset.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split <= 0)
            {
                continue;
            }
            table[line.Substring(0, split).Trim()] = line.Substring(split + 1).TrimEnd('\r').Replace("\\n", "\n");
        }
    }

    public string GetString(string key, params object[] args)
    {
        string text;
        if (key == null || !mClientStrings.TryGetValue(key, out text))
        {
            return key;
        }
        return args != null && args.Length > 0 ? string.Format(text, args) : text;
    }

    public string GetServerString(string key)
    {
        string text;
        return key != null && mServerStrings.TryGetValue(key, out text) ? text : key;
    }

    public string GetStringFormat(string prefix, object index)
    {
        return GetString(prefix + index);
    }
}
