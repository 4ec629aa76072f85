using System;
using cylemex;

/// <summary>
/// 英雄详情基础数据
/// </summary>
public class UIHeroBaseDetailsData
{
    /// <summary>
    /// 英雄详情
    /// </summary>
    public PublicMessage.msgHeroInfo HeroInfo;
}
/// <summary>
/// 英雄基础详情
/// </summary>
public abstract class UIHeroBaseDetails : UnityEngine.MonoBehaviour
{
    private PublicMessage.msgHeroInfo msgHero;
    /// <summary>
    /// PublicMessage.msgHeroInfo
    /// </summary>
    public PublicMessage.msgHeroInfo HeroInfo { get { return msgHero; } set { msgHero = value; } }

    private HERO_INFO heroInfoItem;

    public HERO_INFO HeroInfoItem
    {
        get
        {
            // Runs the config lookup again on every read. HeroInfo must be set first, or reading
            // u_heroid fails.
            heroInfoItem = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(HeroInfo.u_heroid);
            return heroInfoItem;
        }
    }
    /// <summary>
    /// 初始化页面
    /// </summary>
    public abstract void InitPage();
    /// <summary>
    /// 获取物件
    /// </summary>
    public abstract void GetGameObject();
    /// <summary>
    /// 绑定事件
    /// </summary>
    public abstract void BindEvent();
    /// <summary>
    /// 刷新页面
    /// </summary>
    /// <param name="data"></param>
    /// <param name="cutItem"></param>
    public abstract void RefreshPage(object data, bool cutItem = false);
    /// <summary>
    /// 英雄详情关闭
    /// </summary>
    public virtual void ClosePage()
    {

    }
    /// <summary>
    /// 销毁内容
    /// </summary>
    public virtual void DestroyContent()
    {

    }
    /// <summary>
    /// 销毁物件
    /// </summary>
    public void DestroyGameObject()
    {
        UnityEngine.Object.Destroy(gameObject);
        DestroyContent();
    }
    public void OnDestroy()
    {
        ClosePage();
    }
}
