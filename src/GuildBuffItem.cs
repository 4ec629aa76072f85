/*
 * Shows an active guild buff's icon with a label that counts down once per second from its
 * remaining time, then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会BUFF
/// </summary>
public class GuildBuffItem : MonoBehaviour
{
    private BuffItemData buffData;
    private UILabel timeLabel;
    private UISprite buffType;

    public void StartInit(object data)
    {
        if (data == null)
            return;

        buffData = (BuffItemData)data;
        if (buffData == null || buffData.buffInfo == null)
            return;

        timeLabel = transform.Find("Label").GetComponent<UILabel>();
        GetComponent<UISprite>().spriteName = buffData.buffInfo.icon;

        StartCoroutine(CountDown(buffData.residueTime));
    }

    private IEnumerator CountDown(long timer)
    {
        // The loop runs while timer >= 0, so a residueTime of 3 shows 3, 2, 1 and 0, about four
        // seconds in all, before destruction.
        while (timer >= 0)
        {
            timeLabel.text = GameUtils.FormatTime(timer);
            yield return new WaitForSeconds(1);
            timer--;
        }
        Destroy(gameObject);
    }
}
