// Enums the callers in Catalog name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Catalog
{
    public enum SoundMode
    {
        Normal = 0
    }
}
