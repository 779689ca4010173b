/*
 * A single shared instance adds up eight combat attribute totals and turns them into one
 * fight-power number. Callers fill the totals either by attribute name string or by the protocol
 * enum eAttrType. Every caller shares the one instance, so totals carry over from one calculation
 * to the next. The expected order is therefore Reset, then a run of Add calls, then GetFightPower.
 * GetFightPower weights each total by a ratio that DataPowerratioManager returns for an attribute
 * type number, and truncates the float sum to an int.
 */
using client.protocol;

namespace Game
{
	
public class FightPowerCalculator
{
    /// <summary>
    /// Created once when the type is initialised; Instance always returns this object, so all
    /// callers add into the same totals.
    /// </summary>
    private static readonly FightPowerCalculator instance = new FightPowerCalculator();
    public static FightPowerCalculator Instance
    {
        get
        {
            return instance;
        }
    }
    public int MaxHp;
    public int Attack;
    public int Break;
    public int Defence;
    public int Hit;
    public int Dodge;
    public int Crit;
    public int CritSub;
    /// <summary>
    /// Must be called before a new calculation, because the Add methods only accumulate onto
    /// whatever the previous caller left.
    /// </summary>
    public void Reset()
    {
        MaxHp = 0;
        Attack = 0;
        Break = 0;
        Defence = 0;
        Hit = 0;
        Dodge = 0;
        Crit = 0;
        CritSub = 0;
    }
    /// <summary>
    /// Switch on string is case-sensitive, and any name not listed is ignored. Several names differ
    /// from the field they feed: "Defense" goes to Defence, "MaxHP" to MaxHp, "Destroy" to Break,
    /// "CriticalOdds" to Crit and "CriticalOddsSub" to CritSub.
    /// </summary>
    public void AddAttr(string attr, int value)
    {
        switch (attr)
        {
            case "Attack":
                Attack += value;
                break;
            case "Defense":
                Defence += value;
                break;
            case "MaxHP":
                MaxHp += value;
                break;
            case "Destroy":
                Break += value;
                break;
            case "Hit":
                Hit += value;
                break;
            case "Dodge":
                Dodge += value;
                break;
            case "CriticalOdds":
                Crit += value;
                break;
            case "CriticalOddsSub":
                CritSub += value;
                break;
        }
    }
    public void AddMaxHp(int maxhp)
    {
        MaxHp += maxhp;
    }

    public void AddAttack(int attack)
    {
        Attack += attack;
    }
    public void AddBreak(int ibreak)
    {
        Break += ibreak;
    }
    public void AddDefence(int defence)
    {
        Defence += defence;
    }
    public void AddHit(int hit)
    {
        Hit += hit;
    }
    public void AddDodge(int dodge)
    {
        Dodge += dodge;
    }
    public void AddCrit(int crit)
    {
        Crit += crit;
    }
    public void AddCritSub(int critsub)
    {
        CritSub += critsub;
    }
    /// <summary>
    /// Enum overload of AddAttr that forwards to the typed Add methods; enum values without a case
    /// here are ignored.
    /// </summary>
    public void AddAttr(int data, Game.Msg.eAttrType attrType)
    {
        switch (attrType)
        {
            case Game.Msg.eAttrType.WM_ATTR_TYPE_MAXHP:
                AddMaxHp(data);
                break;
            case Game.Msg.eAttrType.WM_ATTR_TYPE_ATTACK:
                AddAttack(data);
                break;
            case Game.Msg.eAttrType.WM_ATTR_TYPE_DEFENSE:
                AddDefence(data);
                break;
            case Game.Msg.eAttrType.WM_ATTR_TYPE_BREAK:
                AddBreak(data);
                break;
            case Game.Msg.eAttrType.WM_ATTR_TYPE_DODGE:
                AddDodge(data);
                break;
            case Game.Msg.eAttrType.WM_ATTR_TYPE_HIT:
                AddHit(data);
                break;
            case Game.Msg.eAttrType.WM_ATTR_TYPE_CRIT:
                AddCrit(data);
                break;
            case Game.Msg.eAttrType.WM_ATTR_TYPE_CRITSUB:
                AddCritSub(data);
                break;
        }
    }
    /// <summary>
    /// Each int total is multiplied by its float ratio and the products are summed, pairing type
    /// numbers 1 to 8 with Attack, Defence, MaxHp, Break, Hit, Dodge, Crit and CritSub in that
    /// order. For example, Attack 100 at ratio 1.5 plus Defence 40 at ratio 2.05 gives 150 + 82 =
    /// 232. A fractional sum such as 231.9 becomes 231, because the cast truncates toward zero.
    /// </summary>
    public int GetFightPower()
    {
        float fightpower = 0;
        fightpower += Attack * DataPowerratioManager.Instance.GetDataByAttrType(1).AttrRatio;
        fightpower += Defence * DataPowerratioManager.Instance.GetDataByAttrType(2).AttrRatio;
        fightpower += MaxHp * DataPowerratioManager.Instance.GetDataByAttrType(3).AttrRatio;
        fightpower += Break * DataPowerratioManager.Instance.GetDataByAttrType(4).AttrRatio;
        fightpower += Hit * DataPowerratioManager.Instance.GetDataByAttrType(5).AttrRatio;
        fightpower += Dodge * DataPowerratioManager.Instance.GetDataByAttrType(6).AttrRatio;
        fightpower += Crit * DataPowerratioManager.Instance.GetDataByAttrType(7).AttrRatio;
        fightpower += CritSub * DataPowerratioManager.Instance.GetDataByAttrType(8).AttrRatio;
        return (int)fightpower;
    }
}

}
