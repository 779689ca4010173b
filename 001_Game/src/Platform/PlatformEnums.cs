// Enums the callers in Platform name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Platform
{
    public enum ComponentType
    {
        Attack = 0,
        Command = 1,
        AttackRecord = 2,
        Move = 3,
        Revive = 4
    }

    public enum Kind
    {
        Google = 0,
        Facebook = 1
    }

    public enum JobType
    {
        kDead = 0,
        kSing = 1
    }

    public enum AttrType
    {
        Strength = 0,
        Stamina = 1,
        Agility = 2,
        Intelligence = 3,
        Spirit = 4
    }
}
