/*
 * Snaps an NGUI grid to a neighbouring child after a drag on one of its items. On press, it
 * records the item's position in the grid's child list. On release, it compares the item's world x
 * against ±0.5 to center the next child, the previous one or itself, then reports the chosen index
 * through onFininsh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragOnCenter : MonoBehaviour
{
	public int curIndex;

	public int centerIndex;

	public List<Transform> mTrans;

	public VoidHandler<int> onFininsh;

	private UICenterOnChild mCenter;

	private UIPanel mPanel;

	private UIGrid mGridPar;

	private void Start()
	{
		this.mCenter = NGUITools.FindInParents<UICenterOnChild>(base.gameObject);
		this.mPanel = NGUITools.FindInParents<UIPanel>(base.gameObject);
		this.mGridPar = NGUITools.FindInParents<UIGrid>(base.gameObject);
	}

	private void OnPress(bool isPress)
	{
		if (isPress)
		{
			this.mTrans = this.mGridPar.GetChildList();
			if (this.mTrans.Contains(base.transform))
			{
				this.curIndex = this.mTrans.FindIndex((Transform tran) => tran == base.transform);
			}
		}
		else
		{
			// A UICenterOnChild is added to the clipped parent panel only when none was found
			// among the parents.
			if (this.mCenter == null && this.mPanel != null && this.mPanel.clipping != UIDrawCall.Clipping.None)
			{
				this.mCenter = this.mPanel.gameObject.AddComponent<UICenterOnChild>();
			}
			if (this.mCenter.enabled)
			{
				// An item dragged left past -0.5 centers the next child. At the last child, it
				// recenters on itself and centerIndex keeps its previous value.
				if (base.transform.position.x < -0.5f)
				{
					if (this.curIndex < this.mTrans.Count - 1)
					{
						this.mCenter.CenterOn(this.mTrans[this.curIndex + 1]);
						this.centerIndex = this.curIndex + 1;
					}
					else
					{
						this.mCenter.CenterOn(base.transform);
					}
				}
				else if (base.transform.position.x > 0.5f)
				{
					if (this.curIndex > 0)
					{
						this.mCenter.CenterOn(this.mTrans[this.curIndex - 1]);
						this.centerIndex = this.curIndex - 1;
					}
					else
					{
						this.mCenter.CenterOn(base.transform);
					}
				}
				else
				{
					this.centerIndex = this.curIndex;
					this.mCenter.CenterOn(base.transform);
				}
				VoidHandler<int> voidHandler = this.onFininsh;
				if (voidHandler != null)
				{
					voidHandler.Invoke(this.centerIndex);
				}
			}
		}
	}
}
