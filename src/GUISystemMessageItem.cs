/*
 * Shows one chat row as "nick：msg" with a label that grows to fit the text. Init records the
 * starting heights of the label and the row widget. CalculateSize lays out the text the same way
 * RefreshData does but only returns the extra height, while RefreshData adds that extra height to
 * the row widget.
 */
using UnityEngine;

/// <summary>
/// 聊天系统传闻信息缓存单位
/// </summary>
public class GUISystemMessageItem : UICustomChatGridItem
{
    SystemMessageItemData Data;

    UIWidget mBaseItem;
    UISprite mType;
    UILabel mMessage;

    float baseHeight;
    float baseItemHeight;

    internal void Init()
    {
        mBaseItem = transform.GetComponent<UIWidget>();
        mType = transform.Find("Type").GetComponent<UISprite>();
        mMessage = transform.Find("Label").GetComponent<UILabel>();

        baseHeight = mMessage.height;
        baseItemHeight = mBaseItem.height;
    }
    public override void Refresh(object _data)
    {
        // Skips the layout when the same data object is passed again; a different object holding
        // equal text is still laid out.
        if (_data == Data)
        {
            return;
        }

        Data = (SystemMessageItemData)_data;

        RefreshData();
    }

    public override float CalculateSize(object data)
    {
        var _newData = (SystemMessageItemData)data;
        // The label is reset to free resize at its base height so it measures the text as one
        // line; at 480 or wider it switches to ResizeHeight with a width of 480, which wraps the
        // text and grows its height.
        mMessage.overflowMethod = UILabel.Overflow.ResizeFreely;
        mMessage.height = (int)baseHeight;
        mMessage.text = $"{_newData.messageItem.from_info.nick}：{_newData.messageItem.msg}";
        if (mMessage.localSize.x >= 480)
        {
            mMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
            mMessage.width = 480;
        }

        // For a base height of 30 and wrapped text 90 high, the result is 60; a label no taller
        // than its base returns 0.
        float exHeight = mMessage.localSize.y - baseHeight;

        if (exHeight > 0)
        {
            return exHeight;
        }

        return 0;
    }

    void RefreshData()
    {
        mMessage.overflowMethod = UILabel.Overflow.ResizeFreely;
        mMessage.height = (int)baseHeight;
        mMessage.text = $"{Data.messageItem.from_info.nick}：{Data.messageItem.msg}";

        if (mMessage.localSize.x >= 480)
        {
            mMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
            mMessage.width = 480;
        }

        float exHeight = mMessage.localSize.y - baseHeight;

        if (exHeight > 0)
        {
            // A row with a base height of 80 and extra height 60 becomes 140 high; the cast drops
            // any fraction.
            mBaseItem.height = (int)(baseItemHeight + exHeight);
        }
        else
        {
            mBaseItem.height = (int)(baseItemHeight);
        }
    }
}
