/*
 * Builds the chat emoji picker. Init fills a five-column grid with 47 entries whose sprite names
 * run from "01" to "47", and the grid makes one clickable cell per entry from a prefab it loads
 * once. Clicking a cell sends its name in angle brackets, through the static mInstance, to
 * whatever handler is set in EmotionClickEvent. Clicking the faded background hides the picker and
 * drops that handler.
 */
using UnityEngine;

  
public class EmojiItemData : BaseData
{
    public string spriteName;
}
public class EmotionItemDataGrid : UICustomGrid
{
	UnityEngine.Object go;
	//创建grid item并返回
	protected override	UICustomGridItem CreateGridItem()
	{
		return AddOneTragetItem();
	}
	private GUIChatEmotionItem AddOneTragetItem()
	{
        // The prefab is loaded for the first cell and reused for every later one.
        if (go == null)
        {
            go = ResourcesLoader.Load<GameObject>("FriendChatPanel/GUIChatEmotionItem");
        }
        GameObject gb = (GameObject)Object.Instantiate(go);
        gb.transform.parent = gameObject.transform; 
		gb.transform.localPosition = Vector3.zero;
		gb.transform.localScale = Vector3.one;
		GUIChatEmotionItem item = gb.AddComponent<GUIChatEmotionItem>();
		item.Init();
		gb.AddComponent<UIDragScrollView>();
		return item;
	}
}
public class GUIChatEmotionItem : UICustomGridItem
{
	private GUIChatEmotionPop mGUIChatEmotionPop;
	public override void Refresh(object _data)
	{
		// Passing the same data object again skips the sprite update.
		if (_data==Data)
		{
			return;
		}
		Data = (EmojiItemData)_data;
		RefreshData();
	}
	EmojiItemData Data;
    private UISprite msprite;
	/// <summary>
	/// Must run before Refresh or a click, since it sets msprite and the click handler;
	/// AddOneTragetItem calls it right after adding the component.
	/// </summary>
	public void Init()
	{
        msprite = transform.GetComponent<UISprite>();
        UIEventListener.Get(gameObject).onClick += OnEmotionClick; 

	}
	void OnEmotionClick(GameObject go)
    {
        // Sprite "05" becomes "<05>". The call relies on GUIChatEmotionPop.Init having set
        // mInstance.
        string tempEmotionStr = "<"+Data.spriteName+">";
        GUIChatEmotionPop.mInstance.OnClickEmotion(tempEmotionStr);
	}
	private void RefreshData()
	{
        msprite.spriteName = Data.spriteName;
	}
}
public class GUIChatEmotionPop : MonoBehaviour {
	private GameObject mFadeBg;
	private GameObject ItemPrefab;
 	private Transform mScrollView;
	private EmotionItemDataGrid bUIScroll;
	public delegate  void EmotionClickCallback(string emotionTag);
	public EmotionClickCallback EmotionClickEvent;
	public static GUIChatEmotionPop mInstance;

	// Use this for initialization
	public void Init () {
        mInstance = this;

        mFadeBg = transform.Find("FadeBG").gameObject;
		UIEventListener.Get(mFadeBg).onClick+= OnFadeBgClicked;
		ItemPrefab = ResourcesLoader.Load<GameObject>("FriendChatPanel/GUIChatEmotionItem");
        mScrollView = transform.Find("Panel/Items");
        bUIScroll = mScrollView.GetComponent<EmotionItemDataGrid>();
        if (bUIScroll == null)
        {
            bUIScroll = mScrollView.gameObject.AddComponent<EmotionItemDataGrid>();
        }

        bUIScroll.maxPerLine = 5;//设置最大列数
        bUIScroll.arrangement = UICustomGrid.Arrangement.Vertical;// 设置方向
        bUIScroll.gapHeight = 2;
        bUIScroll.cellWidth = 64;
        bUIScroll.cellHeight = 64;

	   for (int i = 1; i < 48; i++)
        {
			EmojiItemData data = new EmojiItemData();
			data.spriteName = string.Format("{0:D2}", i);
			bUIScroll.AddData(data);
		}
      
    }
	private void OnFadeBgClicked(GameObject go)
	{
		gameObject.SetActive(false);
		// Closing clears the handler and OnClickEmotion ignores clicks with none set, so each
		// opener must set EmotionClickEvent again.
		EmotionClickEvent = null;
	}
	public void OnClickEmotion(string tag)
	{
		if (EmotionClickEvent!=null)
		{
			EmotionClickEvent(tag);
		}
	}
	void OnDestroy()
	{
		mInstance = null;
	}
}
