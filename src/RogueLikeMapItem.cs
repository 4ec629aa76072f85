/*
 * Drives one cell of a grid map in a roguelike UI, both its contents and the path line drawn
 * through it. Init must run first: it caches the child renderers and collider and lifts their
 * sorting orders by the cell's own order. RefreshData then rebuilds the contents from a cell type
 * and an info record. It spawns monster or boss models, or shows box, buff or smog overlays, and
 * enables clicking for types 1 to 6. CalculateDirty classifies a node against its linked next
 * nodes, and SetWayLineType on an empty cell reads that start node's posType and sorted links to
 * merge a new segment code into the one already drawn. UpdateItem swaps highlight objects and the
 * normal, green or red variants of the path sprite, with UIRogueLikeMgr.Instance supplying the
 * walkable-grid value and the textures.
 */
using UnityEngine;
using System.Collections.Generic;

public class RogueLikeMapItem : MonoBehaviour {
    /// <summary>
    /// Taken from the cell renderer's sortingOrder in Init and added to every child overlay's
    /// order, so overlays stay above this cell but keep their order among themselves; for example a
    /// cell at 10 with a box child at 2 gives the box 12.
    /// </summary>
    public int sortlayer;
    /// <summary>
    /// Set by casting the uint passed to RefreshData; SetWayLineType draws only while it equals
    /// Zero_Invalid, and IsCombatWayType reads it.
    /// </summary>
    public CMD_PVPServer.CellType type;

    /// <summary>
    /// Spawned model references; RefreshData destroys any that exist before building new contents.
    /// </summary>
    private ActorController mHeiWuMonster;//黑雾里的怪物
    private ActorController mMonster;
    private ActorController mBoss;
    private SpriteRenderer mBox;
    private GameObject mBuffGo;//buff
    private SpriteRenderer mHeiWu;

    /// <summary>
    /// Every SpriteRenderer under the Buff child, which Unity's GetComponentsInChildren includes
    /// the Buff object's own renderer in, so each gets the sort offset.
    /// </summary>
    private SpriteRenderer[] mBuff;

    private SpriteRenderer mGreen;
    private SpriteRenderer mGreenBG;

    private SpriteRenderer mRed;
    private SpriteRenderer mRedBG;

    private uint mapID;
    /// <summary>
    /// Stored by RefreshData so HideAni can rebuild the cell with the same record.
    /// </summary>
    private cylemex.ROGUELIKE rogueLikeInfo;
    /// <summary>
    /// Grid column and row; the columns are compared with linked nodes to pick posType and path
    /// merges, and both are passed to GetMapGridWay.
    /// </summary>
    public int X;
    public int Y;

    /// <summary>
    /// Off after Init and turned on by RefreshData for types 1 to 6; type 0 does not change it.
    /// </summary>
    private PolygonCollider2D mCollider;

    public bool isDrawOver;//是否绘制完成

    /// <summary>
    /// Filled by CalculateDirty from this node's mNext columns and left at None when there are no
    /// next nodes or more than two; SetWayLineType reads it from the start node it is given.
    /// </summary>
    public PosType posType;
    public SpriteRenderer mRender;
    /// <summary>
    /// Path segment code drawn on this cell, where 0 means nothing drawn yet; the values used are 1
    /// to 13, 20 and 21, each mapped to a sprite in SetWayLineType and UpdateItem.
    /// </summary>
    private int LineType;

    /// <summary>
    /// Links to the following and preceding nodes; CalculateDirty sorts both by X, and
    /// SetWayLineType reads start.mNext by index and count and end.mParent by index and count.
    /// </summary>
    public List<RogueLikeMapItem> mNext = new List<RogueLikeMapItem>();
    public List<RogueLikeMapItem> mParent = new List<RogueLikeMapItem>();
    /// <summary>
    /// Must run before any other method, since every other method uses the fields cached here; any
    /// missing child path makes Find return null and the following GetComponent call throw.
    /// </summary>
    public void Init(int X, int Y) {
        this.X = X;
        this.Y = Y;
        mRender = GetComponent<SpriteRenderer>();
        mCollider = mRender.GetComponent<PolygonCollider2D>();
        // Clicks stay off until RefreshData gives the cell a type.
        mCollider.enabled = false;
        sortlayer = mRender.sortingOrder;
        mBox = transform.Find("Box").GetComponent<SpriteRenderer>();
        mBuffGo = transform.Find("Buff").gameObject;
        mHeiWu = transform.Find("HeiWu").GetComponent<SpriteRenderer>();

        mBuff = transform.Find("Buff").GetComponentsInChildren<SpriteRenderer>();

        mGreen = transform.Find("Green").GetComponent<SpriteRenderer>();
        mGreenBG = transform.Find("Green/Green (1)").GetComponent<SpriteRenderer>();

        mRed = transform.Find("Red").GetComponent<SpriteRenderer>();
        mRedBG = transform.Find("Red/Red").GetComponent<SpriteRenderer>();

        // Each overlay keeps its prefab order as an offset over the cell, so the offset is applied
        // once; running Init again would add the cell order a second time.
        mHeiWu.sortingOrder = mHeiWu.sortingOrder + sortlayer;
        mBox.sortingOrder = mBox.sortingOrder + sortlayer;

        for (int i = 0; i < mBuff.Length; i++) {
            mBuff[i].sortingOrder = mBuff[i].sortingOrder + sortlayer;
        }
        mGreen.sortingOrder = mGreen.sortingOrder + sortlayer;
        mGreenBG.sortingOrder = mGreenBG.sortingOrder + sortlayer;

        mRed.sortingOrder = mRed.sortingOrder + sortlayer;
        mRedBG.sortingOrder = mRedBG.sortingOrder + sortlayer;

        // Both highlights start hidden; UpdateItem modes 1 and 2 show them and mode 6 hides them.
        mGreen.gameObject.SetActive(false);
        mRed.gameObject.SetActive(false);
    }
    /// <summary>
    /// 刷新信息,用于当前点位没有变化情况
    /// </summary>
    public void RefreshBorn() {
        // Shows the cell and its green highlight without touching the spawned models or overlays.
        mRender.enabled = true;
        UpdateItem(1);
    }
    /// <summary>
    /// 刷新信息,用于当前点位有变化情况
    /// </summary>
    /// <param name="type"></param>
    /// <param name="Info"></param>
    public void RefreshData(uint type, cylemex.ROGUELIKE Info) {
        //移除
        if (mHeiWuMonster != null)
            Destroy(mHeiWuMonster.gameObject);
        // Removes the models from the last refresh so repeated calls do not stack them; the fields
        // keep the destroyed objects, which Unity's overloaded null check then treats as null on
        // the next call.
        if (mMonster != null)
            Destroy(mMonster.gameObject);
        if (mBoss != null)
            Destroy(mBoss.gameObject);

        // Every overlay is hidden first, so each case below only has to show its own.
        mBox.gameObject.SetActive(false);
        mHeiWu.gameObject.SetActive(false);
        mBuffGo.SetActive(false);

        // Hidden by default; type 0 leaves it hidden until SetWayLineType assigns a path sprite
        // and enables it.
        mRender.enabled = false;
        //更新
        rogueLikeInfo = Info;
        // The enum field gets the cast value, while the switch below still branches on the raw
        // number.
        this.type = (CMD_PVPServer.CellType)type;
        switch (type) {
            case 0:
                break;
            // Walkable cell: it is shown and clickable, and gets the green highlight only when the
            // manager's grid value at X, Y is 1.
            case 1://可以走
                mRender.enabled = true;
                mCollider.enabled = true;
                if (UIRogueLikeMgr.Instance.GetMapGridWay(X, Y) == 1) {
                    //可以选择的格子
                    UpdateItem(1);
                }
                break;
            case 2:
                mRender.enabled = true;
                // Only the first semicolon-separated field is used as the model ID, so "1001;2"
                // spawns model 1001; uint.Parse throws if that field is not a number.
                string[] monstr = rogueLikeInfo.monster1.Split(';');
                // Parenting at local zero places the model at the cell's center and lets it move
                // and be destroyed along with the cell.
                mMonster = Globals.Instance.ActorMgr.CreateIdleUIMonster(uint.Parse(monstr[0]), 0, Vector3.zero, ModelSizeType.RogueLike,"Skeleton Tint");
                mMonster.transform.SetParent(transform);
                mMonster.transform.localPosition = Vector3.zero;
                mCollider.enabled = true;
                break;
            case 3:
                mRender.enabled = true;
                mBox.gameObject.SetActive(true);
                mCollider.enabled = true;
                break;
            case 4:
                mRender.enabled = true;
                mBuffGo.SetActive(true);
                mCollider.enabled = true;
                break;
            case 5:
                mRender.enabled = true;
                mHeiWu.gameObject.SetActive(true);
                mCollider.enabled = true;
                break;
            case 6:
                mRender.enabled = true;
                // Unlike monster1, the boss field is parsed whole as one number.
                mBoss = Globals.Instance.ActorMgr.CreateIdleUIMonster(uint.Parse(rogueLikeInfo.boss), 0, Vector3.zero, ModelSizeType.RogueLike, "Skeleton Tint");
                mBoss.transform.SetParent(transform);
                mBoss.transform.localPosition = Vector3.zero;
                mCollider.enabled = true;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 设置道路
    /// </summary>
    /// <param name="lineType">当前格子类型</param>
    /// <param name="start">起始点</param>
    /// <param name="end">结束点</param>
    public void SetWayLineType(int lineType, RogueLikeMapItem start, RogueLikeMapItem end) {
        // Cells holding content keep their own look, so a path passing through them draws nothing.
        if (type != CMD_PVPServer.CellType.Zero_Invalid)//只有空白格子画道路
            return;
        // A segment equal to the current code changes nothing, so drawing the same line twice has
        // no effect.
        if (LineType == lineType)//重合格子不做处理
            return;
        // A second segment is merged with the current code according to the start node's posType;
        // a pair not listed below leaves LineType as it was, though the sprite is still reassigned
        // after the merge.
        if (LineType != 0) {
            //覆盖
            switch (start.posType) {
                // Worked case: a first call with code 1 stores 1, a later call with 5 turns it
                // into 10, and a further 3 turns it into 12, as long as each start has posType
                // Middle.
                case PosType.Middle://起始点的下一个节点在两个node的中间位置
                    switch (LineType) {
                        case 1://竖
                            if (lineType == 5) {//左拐
                                LineType = 10;//左上
                            } else if (lineType == 3) {//右拐
                                LineType = 11;//右上
                            }
                            break;
                        case 10://左上
                            if (lineType == 3) {//右拐3
                                LineType = 12;//交叉
                            }
                            break;
                        case 11://右上
                            if (lineType == 5) {//左拐5
                                LineType = 12;//交叉
                            }
                            break;
                        case 3://右拐
                            if (lineType == 1) {//竖1
                                LineType = 2;//从左到上
                            }
                            break;
                        case 5://左拐
                            if (lineType == 1) {//竖1
                                LineType = 4;//从右到上
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // The merge table is chosen by the start passed in the current call, so one cell
                // can be merged under different posTypes when several starts cross it.
                case PosType.CurLeft://起始点的下一个节点与当前点在同一列的左侧
                    switch (LineType) {
                        case 20://从右来的两条线交叉
                            // Code 20 is a vertical first drawn from a start in the same column; a
                            // right turn from a start with two next nodes turns it into 9.
                            if (lineType == 3 && start.mNext.Count == 2) {// 右拐3
                                LineType = 9;
                            }
                            break;
                        case 2://此进来的横向线
                            if (lineType == 1) {//竖
                                LineType = 8;
                            }
                            break;
                        case 3://右拐
                            if (lineType == 1) {
                                LineType = 2;
                            }
                            break;
                        case 7://上来往左走
                            // Requires that the end node has no posType of its own, which
                            // CalculateDirty leaves when the end has no next nodes or more than
                            // two.
                            if (lineType == 1 && end.posType == PosType.None) {//竖
                                LineType = 8;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case PosType.CurRight://起始点的下一个节点与当前点在同一列的右侧
                    switch (LineType) {
                        case 21://从左进来的两条线交叉
                            // Mirror of the CurLeft rule for code 20, but this one produces 8.
                            if (lineType == 5 && start.mNext.Count == 2) {//左拐
                                LineType = 8;
                            }
                            break;
                        case 2:
                            if (lineType == 1) {//竖
                                LineType = 8;
                            }
                            break;
                        case 5:
                            if (lineType == 1) {//竖
                                LineType = 4;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case PosType.Left://起始点的下一个节点全部在左侧
                    switch (LineType) {
                        case 1://竖
                            if (lineType == 3) {//右拐
                                LineType = 11;//右上
                            }
                            break;
                        case 3://右拐
                            if (lineType == 1) {//竖
                                if (start.mNext.Count == 1) {
                                    //X要相同，交叉
                                    if (end.mParent.Count == 2 && start.X == end.mParent[1].X) {
                                        LineType = 12;
                                    } else if (end.posType == PosType.None && end.mParent.Count >= 2 && X == start.X) {
                                        //X不同,几个点交叉
                                        LineType = 12;
                                    } else {
                                        LineType = 2;
                                    }
                                } else if (start.mNext.Count == 2) {
                                    // After sorting, mNext[0] is the start's leftmost next node,
                                    // so an end in that column picks 6 and any other end picks 2.
                                    if (start.mNext[0].X == end.X) {//左边的3，4
                                        LineType = 6;
                                    } else {//右边的3，4
                                        LineType = 2;
                                    }
                                }
                            }
                            break;
                        case 21:
                            if (lineType == 5) {//左拐
                                LineType = 8;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case PosType.Right://起始点的下一个节点全部在右侧
                    switch (LineType) {
                        case 1://竖
                            if (lineType == 5) {//左拐
                                LineType = 10;//左上
                            }
                            break;
                        case 2://往左边走
                            if (lineType == 5) {//左拐
                                LineType = 6;
                            }
                            break;
                        case 5://左拐
                            if (lineType == 1) {//竖
                                if (start.mNext.Count == 1) {
                                    LineType = 4;
                                } else if (start.mNext.Count == 2) {
                                    // Same test as in the Left table, but here reaching the
                                    // leftmost next node gives 4 and the other one gives 6.
                                    if (start.mNext[0].X == end.X) {//由右往左走
                                        LineType = 4;
                                    } else {//由左往右走
                                        LineType = 6;//左拐线
                                    }
                                }
                            }
                            break;
                        case 8://右边拐
                            if (lineType == 5) {//左拐
                                LineType = 7;
                            }
                            break;
                        case 10://左上拐
                            if (lineType == 1) {//竖
                                // Both checks run one after the other, but the two lineType values
                                // cannot both match, so at most one assignment happens.
                                LineType = 13;
                            }
                            if (lineType == 5) {//左拐
                                LineType = 12;
                            }
                            break;
                        case 20://从右进来的两条线交叉
                            if (lineType == 5) {//左拐
                                LineType = 9;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }

        } else {//默认
            // First segment on an empty cell: the code is stored as given, except that a vertical
            // from a same-column start becomes 20 or 21, so later merges can tell it apart.
            LineType = lineType;
            switch (start.posType) {
                case PosType.CurLeft:
                    if (LineType == 1) {
                        LineType = 20;
                    }
                    break;
                case PosType.CurRight:
                    if (LineType == 1) {
                        LineType = 21;
                    }
                    break;
            }
        }
        // The merged code picks the base sprite and shows the renderer; 3 and 5 share a texture,
        // as do 10 and 13, and 1, 20 and 21. A code of 0 matches no case and changes nothing.
        switch (LineType) {
            case 1://竖
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/02");
                mRender.enabled = true;
                break;
            case 2://从左拐到右
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/07");
                mRender.enabled = true;
                break;
            case 3://右拐
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014");
                mRender.enabled = true;
                break;
            case 4://从右拐到右
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/015");
                mRender.enabled = true;
                break;
            case 5://左拐
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014");
                mRender.enabled = true;
                break;
            case 6://从左拐到左
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/01");
                mRender.enabled = true;
                break;
            case 7://从右拐到左
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/05");
                mRender.enabled = true;
                break;
            case 8://左拐右
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/06");
                mRender.enabled = true;
                break;
            case 9:
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/04");
                mRender.enabled = true;
                break;
            case 10://左上
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08");
                mRender.enabled = true;
                break;
            case 11://右上
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/03");
                mRender.enabled = true;
                break;
            case 12://交叉
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/016");
                mRender.enabled = true;
                break;
            case 13:
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08");
                mRender.enabled = true;
                break;
            case 20:
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/02");
                mRender.enabled = true;
                break;
            case 21:
                mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/02");
                mRender.enabled = true;
                break;
           
        }
        //如果该格子之前是可走的格子，那么更换图片
        if (UIRogueLikeMgr.Instance.GetMapGridWay(X, Y) == 1) {
            //可以选择的格子
            UpdateItem(3);
        }
    }
    /// <summary>
    /// 更新当前点的显示 1：绿色选中  2:红色选中 3：道路 绿色 4：道路 红色 5：道路 默认 6：取消选中
    /// </summary>
    /// <param name="type"></param>
    public void UpdateItem(int type) {
        // Mode 1 or 2 only turns its highlight on, and only mode 6 turns both off, so switching
        // from green to red needs mode 6 in between. Modes 3, 4 and 5 change only the path sprite,
        // choosing it from LineType.
        switch (type) {
            case 1:
                mGreen.gameObject.SetActive(true);
                break;
            case 2:
                mRed.gameObject.SetActive(true);
                break;
            case 3:
                // The green variants have the same texture names with "_lv" added, following the
                // table in SetWayLineType code by code.
                switch (LineType) {
                    case 1:
                        // Codes 0, 20 and 21 match no case in modes 3, 4 and 5, so such a cell
                        // keeps whatever sprite it has.
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/02_lv");
                        break;
                    case 2:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/07_lv");
                        break;
                    case 3:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014_lv");
                        break;
                    case 4:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/015_lv");
                        break;
                    case 5:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014_lv");
                        break;
                    case 6:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/01_lv");
                        break;
                    case 7:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/05_lv");
                        break;
                    case 8:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/06_lv");
                        break;
                    case 9:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/04_lv");
                        break;
                    case 10:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08_lv");
                        break;
                    case 11:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/03_lv");
                        break;
                    case 12:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/016_lv");
                        break;
                    case 13:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08_lv");
                        mRender.enabled = true;
                        break;
                }
                break;
            case 4:
                // The red variants have the same texture names with "_red" added.
                switch (LineType) {
                    case 1:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/02_red");
                        break;
                    case 2:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/07_red");
                        break;
                    case 3:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014_red");
                        break;
                    case 4:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/015_red");
                        break;
                    case 5:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014_red");
                        break;
                    case 6:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/01_red");
                        break;
                    case 7:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/05_red");
                        break;
                    case 8:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/06_red");
                        break;
                    case 9:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/04_red");
                        break;
                    case 10:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08_red");
                        break;
                    case 11:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/03_red");
                        break;
                    case 12:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/016_red");
                        break;
                    case 13:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08_red");
                        mRender.enabled = true;
                        break;
                    
                }
                break;
            case 5:
                // Restores the base textures, matching the table SetWayLineType uses, so a green
                // or red path can be set back.
                switch (LineType) {
                    case 1:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/02");
                        break;
                    case 2:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/07");
                        break;
                    case 3:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014");
                        break;
                    case 4:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/015");
                        break;
                    case 5:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/014");
                        break;
                    case 6:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/01");
                        break;
                    case 7:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/05");
                        break;
                    case 8:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/06");
                        break;
                    case 9:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/04");
                        break;
                    case 10:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08");
                        break;
                    case 11:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/03");
                        break;
                    case 12:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/016");
                        break;
                    case 13:
                        mRender.sprite = UIRogueLikeMgr.Instance.mGridMap.GetWayTexture("Texture/RogueLikeBG/08");
                        mRender.enabled = true;
                        break;
                }
                break;
            case 6:
                mGreen.gameObject.SetActive(false);
                mRed.gameObject.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// 是否是战斗格子
    /// </summary>
    /// <returns></returns>
    public bool IsCombatWayType() {
        // Returns true for the monster, smog and boss cell types only; all other types, including
        // empty and walkable cells, give false.
        if (type == CMD_PVPServer.CellType.CellType_Monster || type == CMD_PVPServer.CellType.CellType_Smog || type == CMD_PVPServer.CellType.CellType_Boss) {
            return true;
        }
        return false;
    }

    internal void HideAni() {
        // Rebuilds the cell as plain walkable with the stored record. This destroys any model,
        // hides all overlays, enables clicks and runs the grid-value check for the green highlight
        // again.
        RefreshData(1, rogueLikeInfo);
    }
    /// <summary>
    /// 计算图片
    /// </summary>
    internal void CalculateDirty() {
        // A node with no next nodes keeps its earlier posType, which starts as None.
        if (mNext.Count == 0)
            return;
        // Sorting makes index 0 the smallest column in both lists, which the index-based tests
        // here and in SetWayLineType rely on.
        mNext.Sort(SortByX);
        mParent.Sort(SortByX);
        // With one next node, column 3 against a next node in column 4 gives Left, against column
        // 3 gives CurLeft, and against column 2 gives Right.
        if(mNext.Count == 1) {
            if(X < mNext[0].X) {
                posType = PosType.Left;
            }else if(X == mNext[0].X) {
                posType = PosType.CurLeft;
            }else {
                posType = PosType.Right;
            }
        }else if(mNext.Count == 2) {
            if (X < mNext[0].X) {
                posType = PosType.Left;
            } else if (X == mNext[0].X) {
                posType = PosType.CurLeft;
            } else if (X > mNext[0].X && X < mNext[1].X) {
                posType = PosType.Middle;
            } else if (X == mNext[1].X) {
                posType = PosType.CurRight;
            } else {
                posType = PosType.Right;
            }
        }
    }
    /// <summary>
    /// Comparer for List.Sort that returns -1 when x has the smaller column and 1 otherwise, giving
    /// ascending X order.
    /// </summary>
    int SortByX(RogueLikeMapItem x, RogueLikeMapItem y) {
        if (x.X < y.X)
            return -1;
        return 1;
    }
    /// <summary>
    /// Where this node's column sits against the columns of its mNext nodes, as assigned by
    /// CalculateDirty; Left means this node is to the left of them all and Right that it is to the
    /// right of them all.
    /// </summary>
    public enum PosType {
        None = 0,
        Middle = 1,//在上一个格子对应的两个格子之间
        Left = 2,//在左边
        Right = 3,//在右边
        CurLeft = 4,//上一个格子对应的左边一个
        CurRight = 5,//上一个格子对应的右边一个
    }
}
