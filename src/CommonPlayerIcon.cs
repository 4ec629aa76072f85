using cylemex;
using UnityEngine;

/// <summary>
/// 通用玩家头像: a player's head in its frame with the player's level, on the
/// CommonPanel/CommonPlayerIcon prefab. It draws any of the messages that carry a player (friend,
/// brief, guild member, arena opponent, poker player) or the user's own info. HeadIcon and
/// HeadFrame give the sprite names of a head and a frame id for views that draw their own.
/// </summary>
public class CommonPlayerIcon : MonoBehaviour
{
    /// <summary>
    /// The head shown for id 0 or an id missing from the image table.
    /// </summary>
    private const string DefaultHeadSprite = "GM-dunjiantianshi";
    /// <summary>
    /// The image id of the frame shown for frame id 0 or an id missing from the table.
    /// </summary>
    private const uint DefaultFrameId = 240001;

    private UISprite headFrame;                         //头像框
    private UISprite headIcon;                          //头像
    private UILabel levelLabel;                         //等级

    /// <summary>
    /// 创建玩家头像: a copy of CommonPanel/CommonPlayerIcon under parent, at pos and scale. Null when
    /// the prefab cannot be loaded.
    /// </summary>
    public static CommonPlayerIcon Create(GameObject parent, Vector3 pos, Vector3 scale)
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("CommonPanel/CommonPlayerIcon");
        if (obj == null)
        {
            Debug.LogError("ResourcesLoader.Load CommonPanel/CommonPlayerIcon error");
            return null;
        }
        GameObject iconObj = NGUITools.AddChild(parent, obj);
        iconObj.transform.localPosition = pos;
        iconObj.transform.localScale = scale;
        CommonPlayerIcon icon = iconObj.AddComponent<CommonPlayerIcon>();
        icon.InitObject();
        return icon;
    }

    private void InitObject()
    {
        headFrame = GameUtils.FindDeepChild<UISprite>(gameObject, "HeadFrame", true);
        headIcon = GameUtils.FindDeepChild<UISprite>(headFrame.gameObject, "Head", true);
        levelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelLabel", true);
    }

    /// <summary>
    /// 头像的图名: the path of the head image; the default head for 0 or an unknown id.
    /// </summary>
    public static string HeadIcon(uint headId)
    {
        if (headId == 0)
        {
            return DefaultHeadSprite;
        }
        IMAGE image = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(headId);
        return image != null ? image.path : DefaultHeadSprite;
    }

    /// <summary>
    /// 头像框的图名: the path of the frame image; the default frame for 0 or an unknown id, and an
    /// empty name when that one is missing too.
    /// </summary>
    public static string HeadFrame(uint frameId)
    {
        IMAGE image = null;
        if (frameId != 0)
        {
            image = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(frameId);
        }
        if (image == null)
        {
            image = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(DefaultFrameId);
        }
        return image != null ? image.path : string.Empty;
    }

    private void Show(uint headId, uint frameId, uint level)
    {
        headIcon.spriteName = HeadIcon(headId);
        headFrame.spriteName = HeadFrame(frameId);
        levelLabel.text = level.ToString();
    }

    /// <summary>
    /// 刷新自己的头像 from the user's own info.
    /// </summary>
    public void RefreshSelf()
    {
        PublicMessage.msgUserInfo userInfo = MainCtroller._instance.m_UserInfo;
        Show(userInfo.u_headid, userInfo.u_headframe, userInfo.u_level);
    }

    public void Refresh(CMD_GameServer.msgFriendInfo info)
    {
        Show(info.head_id, info.head_frame_id, info.level);
    }

    public void Refresh(PublicMessage.msgUserBriefInfo info)
    {
        Show(info.head_id, info.head_frame_id, info.level);
    }

    public void Refresh(CMD_PVPServer.msgUnionMember info)
    {
        Show(info.u_headid, info.u_headframe, info.u_level);
    }

    public void Refresh(CMD_PVPServer.msgArenaUserInfo info)
    {
        Show(info.u_headid, info.u_headframe, info.u_level);
    }

    /// <summary>
    /// 刷新扑克玩家头像.
    /// </summary>
    public void RefreshPokerUserIcon(CMD_ActiveServer.msgCardUser info)
    {
        Show(info.u_headid, info.u_headframe, info.u_level);
    }
}
