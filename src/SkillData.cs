using System.Collections.Generic;
using cylemex;

/// <summary>
/// One skill of an actor at its level: the SKILL_INFO row, the values the level raises (SKILLADD
/// adds its amounts once per level above 1), and the cooldown.
/// </summary>
public class SkillData
{
    /// <summary>
    /// The plain hit an actor uses when its table gives no first skill: one physical hit of 100%
    /// of its attack on the nearest foe within 1.5, once a second.
    /// </summary>
    private static SKILL_INFO defaultAttack;

    public SKILL_INFO Info;
    private uint Level;

    /// <summary>
    /// buff_nature_value at this level, one amount per entry of buff_nature.
    /// </summary>
    public List<int> BuffNatureValue = new List<int>();
    public float BuffNatureTimes;

    /// <summary>
    /// True from the cast until ActionManager has played the last of its actions.
    /// </summary>
    public bool isPlaying;

    private float cdTime;
    private float cdTimer;
    private int baseValueAdd;

    public SkillData(uint skillID, uint level)
    {
        Init(Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(skillID), level);
    }

    internal SkillData(SKILL_INFO info, uint level)
    {
        Init(info, level);
    }

    /// <summary>
    /// The cooldown has run out and the skill may be cast.
    /// </summary>
    public bool IsCooldown
    {
        get { return cdTimer <= 0f; }
    }

    /// <summary>
    /// How far on x the skill reaches (attack_range); a row without a range reaches 1.5.
    /// </summary>
    public float AttackDistance
    {
        get
        {
            if (Info == null || Info.attack_range <= 0)
            {
                return 1.5f;
            }
            return Info.attack_range;
        }
    }

    /// <summary>
    /// base_value with the level's additions.
    /// </summary>
    internal float BaseValue
    {
        get { return Info == null ? 0f : Info.base_value + baseValueAdd; }
    }

    internal static SkillData CreateDefaultAttack()
    {
        if (defaultAttack == null)
        {
            defaultAttack = new SKILL_INFO();
            defaultAttack.skl_type = 3;
            defaultAttack.target = (int)TacticalVar.ETargetType.TARGET_Enemy;
            defaultAttack.range = (int)TacticalVar.ERangeType.ART_RangeMin;
            defaultAttack.attack_range = 1;
            defaultAttack.skl_num = 1;
            defaultAttack.hurt_times = 1;
            defaultAttack.base_type = 1;
            defaultAttack.hurt_from = 3;
            defaultAttack.basehurt_type = 2;
            defaultAttack.base_value = 100;
            defaultAttack.skill_CD = 1f;
            defaultAttack.play_skill = 0.5f;
            defaultAttack.ready_skill = 0.2f;
            defaultAttack.buff_nature = "0";
            defaultAttack.buff_nature_value = "0";
        }
        return new SkillData(defaultAttack, 1);
    }

    /// <summary>
    /// Starts the cooldown, as a cast does.
    /// </summary>
    internal void StartCooldown()
    {
        cdTimer = cdTime;
    }

    internal void UpdateCooldown(float elapse)
    {
        if (cdTimer > 0f)
        {
            cdTimer -= elapse;
        }
    }

    private void Init(SKILL_INFO info, uint level)
    {
        Info = info;
        Level = level < 1 ? 1 : level;
        if (Info == null)
        {
            return;
        }

        int steps = (int)Level - 1;
        SKILLADD add = null;
        if (steps > 0)
        {
            add = Singleton<ExcelReadManager>.Instance.GetSkillAddInfoByID(Info.ID);
        }

        cdTime = Info.skill_CD;
        BuffNatureTimes = Info.buff_nature_times;
        BuffNatureValue.AddRange(ParseValues(Info.buff_nature_value));
        if (add != null)
        {
            cdTime += add.skill_CD * steps;
            baseValueAdd = add.base_value * steps;
            List<int> adds = ParseValues(add.buff_nature_value);
            for (int i = 0; i < BuffNatureValue.Count && i < adds.Count; i++)
            {
                BuffNatureValue[i] += adds[i] * steps;
            }
        }
        if (cdTime < 0f)
        {
            cdTime = 0f;
        }
    }

    /// <summary>
    /// "10;-5" gives 10 and -5; an entry that is not a number counts 0.
    /// </summary>
    private static List<int> ParseValues(string values)
    {
        List<int> result = new List<int>();
        if (string.IsNullOrEmpty(values))
        {
            return result;
        }
        string[] parts = values.Split(';');
        for (int i = 0; i < parts.Length; i++)
        {
            float value;
            float.TryParse(parts[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
            result.Add((int)value);
        }
        return result;
    }
}
