/*
 * Rebuilds an NGUI grid from a list. InitGrid clears the children and adds one prefab instance per
 * data element, passing each instance and its element to the caller's GridItemObj.InitItem. It
 * then asks the UIGrid on the same object to lay them out.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGridTools : MonoBehaviour
{
    public delegate void DelegateHandle(GameObject obj, object _data);

    DelegateHandle handle;


    void Start()
    {
      
    }  
    

    /// <summary>
    /// 初始化p界面
    /// </summary>
    /// <param name="obj">预设体</param>
    /// <param name="data">数据</param>
    /// <param name="itemObj">调用接口</param>
    public void InitGrid(GameObject obj,List<object> data,GridItemObj itemObj)
    {
        // If any argument is null, the method returns before the old children are destroyed, so
        // the grid keeps its previous content.
        if (obj == null || data == null || itemObj == null)
        {
            return;
        }
            

        NGUITools.DestroyChildren(this.transform);
        handle = itemObj.InitItem;

        using (List<object>.Enumerator enumerator = data.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                object current = enumerator.Current;
                GameObject game = NGUITools.AddChild(gameObject, obj);
                if (handle != null)
                    handle(game, current);
            }
        }
       transform.GetComponent<UIGrid>().repositionNow = true;

    }

    public interface GridItemObj
    {
        void InitItem(GameObject obj, object _data);
    }

}       
