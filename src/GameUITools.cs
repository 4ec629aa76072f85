/*
 * Static helpers for the UI layer. They reparent objects with a reset local transform and fetch or
 * add components. They map numeric codes to labels or localized strings, building keys from a
 * prefix and the number, and wrap text in bracket color and link markup. They format elapsed
 * seconds in the largest whole unit and push one button state onto a button and the objects
 * beneath it.
 */
using UnityEngine;
using CMD_GameServer;
using NPinyin;
using System.Text;



public class GameUITools
{
    /// <summary>
    /// Does nothing if either object is null; otherwise it reparents child and resets its local
    /// position, rotation and scale so it sits at the parent's origin. Only the child itself takes
    /// the parent's layer, not the child's descendants.
    /// </summary>
    public static void AddChild(GameObject parent, GameObject child)
    {
        if (parent != null && child != null)
        {
            child.transform.parent = parent.transform;
            child.transform.localPosition = Vector3.zero;
            child.transform.localRotation = Quaternion.identity;
            child.transform.localScale = Vector3.one;
            child.layer = parent.layer;
        }
    }

    /// <summary>
    ///     Helper function that adds a new component of the specified type, or returns the existing component if it already exists.
    /// </summary>

    public static T GetSafeComponent<T>(GameObject go) where T : Component
    {
        T script = go.GetComponent<T>();
        if (script == null)
        {
            script = go.AddComponent<T>();
        }
        return script;
    }

    /// <summary>
    /// Maps the four equipment quality values to letter grades; any other value gives an empty
    /// string.
    /// </summary>
    public static string GetQualityString(int order)
    {
        string label = string.Empty;
        switch (order)
        {
            case (int)EquipQuality.QU_WHITE:
                label = "N";
                break;
            case (int)EquipQuality.QU_GREEN:
                label = "R";
                break;
            case (int)EquipQuality.QU_BLUE:
                label = "SR";
                break;
            case (int)EquipQuality.QU_PURPLE:
                label = "SSR";
                break;
            default:
                break;
        }
        return label;
    }
    /// <summary>
    /// Known message types read ChatMessageType_0 to ChatMessageType_4 from the string table; any
    /// other type gives an empty string.
    /// </summary>
    public static string GetTypeTest(int type)
    {
        string label = string.Empty;
        switch (type)
        {
            case (int)EMessageType.CHAT_COMMON:
                label = Singleton<StringManager>.Instance.GetString("ChatMessageType_0");
                break;
            case (int)EMessageType.WORLD_COMMON:
                label = Singleton<StringManager>.Instance.GetString("ChatMessageType_1");
                break;
            case (int)EMessageType.REFRESH_HINT:
                label = Singleton<StringManager>.Instance.GetString("ChatMessageType_2");
                break;
            case (int)EMessageType.GET_HINT:
                label = Singleton<StringManager>.Instance.GetString("ChatMessageType_3");
                break;
            case (int)EMessageType.REFRESH_HERO:
                label = Singleton<StringManager>.Instance.GetString("ChatMessageType_4");
                break;
            default:
                break;
        }
        return label;
    }

    public static string GetColorHex(Color col, string str)
    {
        string coverstr = "[ffffff]{0}[-]";
        // Matches only exact Color values, so any other color, near matches included, falls back
        // to white; e.g. (Color.green, "ok") gives [00ff00]ok[-].
        if (col == Color.red)
        {
            coverstr = "[ff0000]{0}[-]";
        }
        else if (col == Color.yellow)
        {
            coverstr = "[ffff00]{0}[-]";
        }
        else if (col == Color.green)
        {
            coverstr = "[00ff00]{0}[-]";
        }
        else if (col == Color.blue)
        {
            coverstr = "[0000ff]{0}[-]";
        }
        else if (col == Color.gray)
        {
            coverstr = "[808080]{0}[-]";
        }
        return string.Format(coverstr, str);
    }

    public static string GetUrl(string url, string content)
    {
        // e.g. GetUrl("a", "b") gives [url=a]b[/url].
        return string.Format("[url={0}]{1}[/url]", url, content);
    }

    public static string GetItemPart(uint part)
    {
        // The key is the prefix plus the number, e.g. part 3 looks up ItemPart_3.
        string key = Singleton<StringBuilderManager>.Instance.Require().Append("ItemPart_").Append(part).ToString();
        return Singleton<StringManager>.Instance.GetString(key);
    }

    public static string GetHeroRace(int type)
    {
        string key = Singleton<StringBuilderManager>.Instance.Require().Append("HeroRace_").Append(type).ToString();
        return Singleton<StringManager>.Instance.GetString(key);
    }

    public static string GetErrorContent(uint code)
    {
        string key = Singleton<StringBuilderManager>.Instance.Require().Append("ESessionError_").Append(code).ToString();
        // Error texts are read with GetServerString rather than GetString, e.g. code 5 reads
        // ESessionError_5.
        return Singleton<StringManager>.Instance.GetServerString(key);
    }

    public static string FormatPvpRecordTime(int timecount)
    {
        // Uses the largest nonzero whole unit, truncating: 7200 gives 2 under PVP_7, 90 gives 1
        // under PVP_6, 45 gives PVP_5, and 0 gives an empty string.
        int day = timecount / 86400;
        if (day != 0)
        {
            return Singleton<StringManager>.Instance.GetString("PVP_8", day);
        }
        int hour = timecount / 60 / 60;
        if (hour != 0)
        {
            return Singleton<StringManager>.Instance.GetString("PVP_7", hour);
        }
        int min = timecount / 60;
        if (min != 0)
        {
            return Singleton<StringManager>.Instance.GetString("PVP_6", min);
        }
        if (timecount != 0)
        {
            return Singleton<StringManager>.Instance.GetString("PVP_5", timecount);
        }
        return string.Empty;
    }

    public static void SetButtonState(UIButton button, UIButtonColor.State state, bool immediate)
    {
        // Disabled turns off the BoxCollider so the button stops taking clicks, and any other
        // state turns it back on; the button must have a BoxCollider.
        if (state == UIButtonColor.State.Disabled)
        {
            BoxCollider collider = button.GetComponent<BoxCollider>();
            collider.enabled = false;
        }
        else
        {
            BoxCollider collider = button.GetComponent<BoxCollider>();
            collider.enabled = true;
        }
        button.SetState(state, immediate);
        // GetComponentsInChildren skips inactive children and includes the button's own transform.
        // Objects without a UIButtonColor get one that tints themselves, so descendants show the
        // same state as the button.
        UnityEngine.Transform[] allChild = button.GetComponentsInChildren<Transform>();
        for (int i = 0; i < allChild.Length; ++i)
        {

            if (button != allChild[i])
            {
                UIButtonColor buttonColor = allChild[i].GetComponent<UIButtonColor>();
                if (buttonColor == null)
                {
                    buttonColor = allChild[i].gameObject.AddComponent<UIButtonColor>();
                    buttonColor.tweenTarget = allChild[i].gameObject;
                }
                buttonColor.SetState(state, immediate);
            }
        }
    }
}
