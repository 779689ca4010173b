// Enums the callers in Gameplay2 name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Gameplay2
{
    public enum Severity
    {
        A = 0,
        a = 1,
        B = 2
    }

    public enum AttributeType
    {
        Level = 0,
        Hp = 1,
        MaxHp = 2,
        MoveSpeed = 3
    }

    public enum StateType
    {
        Untargetable = 0,
        Running = 1
    }
}
