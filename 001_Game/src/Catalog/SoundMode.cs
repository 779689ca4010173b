// Enums the callers in Catalog name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Catalog
{
    public enum SoundMode
    {
        Normal = 0
    }

    // Movement state of a move command: Plain, b, forced and knock-back moves.
    public enum EffectType
    {
        Plain = 0,
        b = 1,
        Forced = 2,
        Knockback = 3
    }
}
