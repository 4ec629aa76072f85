using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What UIComposeShowPopup shows: the ids made (type 2: heroes, by table id; any other type:
/// goods, by item id) with a count each, the caption kind (CommonType.HeroUpStar for a raised star,
/// Common otherwise), where the content sits in the popup, and the depth and sorting order added to
/// the icons.
/// </summary>
public class FurnaceShowData
{
    /// <summary>
    /// The type whose ids are heroes; every other type shows goods.
    /// </summary>
    public const int HeroType = 2;

    public int type;
    public List<uint> ids;
    public List<uint> counts;
    public CommonType commonType;
    public Vector3 offset;
    public int depth;
    public int sortOrder;

    public FurnaceShowData(int type, List<uint> ids, List<uint> counts, CommonType commonType = CommonType.Common, Vector3 offset = default(Vector3), int depth = 0, int sortOrder = 0)
    {
        this.type = type;
        this.ids = ids ?? new List<uint>();
        this.counts = counts ?? new List<uint>();
        this.commonType = commonType;
        this.offset = offset;
        this.depth = depth;
        this.sortOrder = sortOrder;
    }
}
