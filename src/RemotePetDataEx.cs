/*
 * Holds a PvP fight unit from the server message and looks up its row by u_heroid, in the monster
 * table when isMonster is set and in the hero table otherwise; GetSkillID reads skill_str from
 * whichever row was loaded.
 */
using PublicMessage;
using cylemex;
public sealed class RemotePetDataEx
{
    public const int EGC_MaxPetSkillSize = 4;

    public CMD_PVPServer.msgFightHero heroData;

    public HERO_INFO Info;

    public MONSTER_INFO monsterInfo;

    public bool isMonster;

    public int addValue;

    public RemotePetDataEx(CMD_PVPServer.msgFightHero info, bool isMonster = false)
    {
        this.isMonster = isMonster;
        this.heroData = info;
        if (!isMonster)
        {
            this.Info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(this.heroData.u_heroid);
        }
        else
        {
            this.monsterInfo = Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(this.heroData.u_heroid);
        }
    }

    public uint GetSkillID(int slot)
    {
        // Only the row that matches isMonster is filled by the constructor, so the flag picks the
        // source; slot 3 of "1;2" is past the list and returns 0.
        string[] array = (this.isMonster ? this.monsterInfo.skill_str : this.Info.skill_str).Split(';');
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
