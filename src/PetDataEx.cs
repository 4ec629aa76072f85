/*
 * Wraps a hero record, taken either directly as a table row or looked up by the message's
 * u_heroid, and reads skill IDs out of that row's semicolon-separated skill_str.
 */
using PublicMessage;
using cylemex;
public sealed class PetDataEx
{
    public const int EGC_MaxPetSkillSize = 4;

    public const int EGC_PetSkill3FurtherLevel = 30;

    public const int EGC_PetSkill4FurtherLevel = 50;

    public msgHeroInfo heroData;

    public HERO_INFO Info;

    public int addValue;

    public int furtherLevel = 10;

    public PetDataEx(HERO_INFO info)
    {
        this.Info = info;
    }

    public PetDataEx(msgHeroInfo info)
    {
        this.heroData = info;
        this.Info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(this.heroData.u_heroid);
    }

    public uint GetSkillID(int slot)
    {
        string[] array = this.Info.skill_str.Split(';');
        // Slots outside 0–3 or past the end of the split list return 0; for "101;;205", slot 1 is
        // empty and returns 0, while slot 2 returns 205.
        if (slot < 0 || slot >= 4 || slot >= array.Length)
        {
            return 0u;
        }
        if (string.IsNullOrEmpty(array[slot]))
        {
            return 0u;
        }
        if (slot == 0)
        {
            return uint.Parse(array[slot]);
        }
        return uint.Parse(array[slot]);
    }
}
