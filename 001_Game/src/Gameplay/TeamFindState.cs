// Enums the callers in Gameplay name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Gameplay
{
    public enum TeamFindState
    {
        Finding = 0,
        Matching = 1,
        None = 2
    }
}
