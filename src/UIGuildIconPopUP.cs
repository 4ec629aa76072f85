/*
 * Offers a picker of guild icons from image table type 3. It marks the icon whose id equals the
 * caller's initId and hands the clicked image to the caller's callback before closing.
 * UIGuildIconParameter carries that starting id and the callback.
 */
using System.Collections.Generic;
using UnityEngine;
using cylemex;

public class UIGuildIconParameter {
    public uint initId;
    public System.Action<IMAGE> callBack;
}

public class UIGuildIconPopUP : GUIPopupBase {
    private UIGrid guildIconGrid;
    private GameObject guildIconItem;

    private UIGuildIconParameter parameter;
    private List<IMAGE> imageList;
    
    public override void OnInit(object message = null) {
        parameter = (UIGuildIconParameter) message;
        guildIconGrid = transform.Find("Scroll/Grid").GetComponent<UIGrid>();
        guildIconItem = ResourcesLoader.Load<GameObject>("GuildPanel/GuildIcon");

        imageList = Singleton<ExcelReadManager>.Instance.GetHeadImageByType(3);
        if (imageList == null) return;
        for (int i = 0; i < imageList.Count; i++) {
            GameObject go = NGUITools.AddChild(guildIconGrid.gameObject, guildIconItem);
            // The item's name stores its list index; OnIconClick parses it back to find the image,
            // so renaming items breaks the lookup.
            go.name = i.ToString();
            go.GetComponent<UISprite>().spriteName = imageList[i].path;
            UIEventListener.Get(go).onClick = OnIconClick;
            // 加载已经选择的公会头像
            if (parameter.initId == imageList[i].id) {
                go.transform.Find("Select").gameObject.SetActive(true);
            } else {
                go.transform.Find("Select").gameObject.SetActive(false);
            }
        }

        guildIconGrid.repositionNow = true;
    }

    private void OnIconClick(GameObject go) {
        if (parameter != null) {
            // A click on the item named "3" hands imageList[3] to the callback.
            parameter.callBack(imageList[int.Parse(go.name)]);
        }
        // The popup closes whether or not a parameter was given.
        DoClose();
    }
    
    public override void PreClose() {
    }
}
