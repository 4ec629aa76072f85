using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The text of a chat bubble. An emoticon picked in GUIChatEmotionPop travels in the message as
/// its sprite name in angle brackets ("&lt;07&gt;"); the label shows each such tag as a sprite
/// (prefab FriendChatPanel/GUIEmotionSprite) over a full-width blank that takes the tag's place
/// in the text, so the label measures one character for it. Init must run once before the text
/// is set; the bubble resizes the label (overflowMethod, width, height) as for any UILabel.
/// </summary>
public class ChatLabel : UILabel
{
    /// <summary>
    /// What stands in the text where an emoticon is drawn: one full-width character.
    /// </summary>
    private const char EmotionBlank = '\u3000';

    private GameObject mEmotionPrefab;
    private readonly List<UISprite> mEmotions = new List<UISprite>();
    /// <summary>
    /// Sprite names of the emoticons of the text shown, and that text (with its blanks), so a
    /// later resize of the same text places them again.
    /// </summary>
    private readonly List<string> mEmotionNames = new List<string>();
    private string mShownText;
    /// <summary>
    /// Height of one line of text, measured in Init; an emoticon is a square of this size.
    /// </summary>
    private int mLineHeight;
    private bool mReplacing;

    public void Init()
    {
        mEmotionPrefab = ResourcesLoader.Load<GameObject>("FriendChatPanel/GUIEmotionSprite");

        // A one-line label that resizes freely is as high as a line of its font.
        string oldText = text;
        Overflow oldOverflow = overflowMethod;
        int oldWidth = width;
        int oldHeight = height;
        mReplacing = true;
        overflowMethod = Overflow.ResizeFreely;
        text = "M";
        mLineHeight = height;
        text = oldText;
        overflowMethod = oldOverflow;
        width = oldWidth;
        height = oldHeight;
        mReplacing = false;
    }

    protected override void OnResize()
    {
        base.OnResize();
        if (mReplacing || mEmotionPrefab == null)
        {
            return;
        }
        if (text != mShownText)
        {
            // A new text: its tags become blanks, and their names are kept for the sprites.
            mEmotionNames.Clear();
            string shown = ReplaceEmotions(text, mEmotionNames);
            mShownText = shown;
            if (shown != text)
            {
                mReplacing = true;
                text = shown;
                mReplacing = false;
            }
        }
        PlaceEmotions(mEmotionNames);
    }

    /// <summary>
    /// The text with each emoticon tag replaced by the blank; the sprite names go to emotions, in
    /// order. A text without tags comes back unchanged.
    /// </summary>
    private static string ReplaceEmotions(string value, List<string> emotions)
    {
        if (value.IndexOf('<') < 0)
        {
            return value;
        }
        StringBuilder sb = new StringBuilder(value.Length);
        for (int i = 0; i < value.Length; i++)
        {
            int end = value[i] == '<' ? value.IndexOf('>', i + 1) : -1;
            if (end > i + 1 && IsSpriteName(value, i + 1, end))
            {
                emotions.Add(value.Substring(i + 1, end - i - 1));
                sb.Append(EmotionBlank);
                i = end;
                continue;
            }
            sb.Append(value[i]);
        }
        return sb.ToString();
    }

    private static bool IsSpriteName(string value, int start, int end)
    {
        for (int i = start; i < end; i++)
        {
            if (!char.IsLetterOrDigit(value[i]) && value[i] != '_')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Puts one sprite over each blank of the text, walking it line by line the way the label
    /// lays it out: a line breaks at '\n', and at the width when the label only grows in height.
    /// Sprites of an earlier text left over are hidden.
    /// </summary>
    private void PlaceEmotions(List<string> emotions)
    {
        int count = 0;
        if (emotions.Count > 0)
        {
            float charWidth = mLineHeight;
            float x = 0f;
            int row = 0;
            Vector3 topLeft = localCorners[1];
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    x = 0f;
                    row++;
                    continue;
                }
                // Latin letters and digits take half the room of a full-width character.
                float w = c < 0x2E80 ? charWidth / 2f : charWidth;
                if (overflowMethod == Overflow.ResizeHeight && x > 0f && x + w > width)
                {
                    x = 0f;
                    row++;
                }
                if (c == EmotionBlank && count < emotions.Count)
                {
                    UISprite sprite = GetEmotion(count);
                    sprite.spriteName = emotions[count];
                    sprite.width = mLineHeight;
                    sprite.height = mLineHeight;
                    sprite.transform.localPosition = new Vector3(topLeft.x + x + w / 2f, topLeft.y - row * mLineHeight - mLineHeight / 2f, 0f);
                    count++;
                }
                x += w;
            }
        }
        for (int i = count; i < mEmotions.Count; i++)
        {
            mEmotions[i].gameObject.SetActive(false);
        }
    }

    private UISprite GetEmotion(int index)
    {
        while (mEmotions.Count <= index)
        {
            GameObject go = NGUITools.AddChild(gameObject, mEmotionPrefab);
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite == null)
            {
                sprite = go.AddComponent<UISprite>();
            }
            sprite.depth = depth + 1;
            mEmotions.Add(sprite);
        }
        mEmotions[index].gameObject.SetActive(true);
        return mEmotions[index];
    }
}
