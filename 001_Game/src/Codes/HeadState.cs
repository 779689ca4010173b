// Enums the callers in Codes name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Codes
{
    public enum HeadState
    {
        NONE = 0,
        A = NONE,
        WEEK = 1,
        MON = 2,
        MONTH = 3
    }
}
