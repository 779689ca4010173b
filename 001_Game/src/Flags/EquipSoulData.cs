/*
 * A message as it arrives for the App/Flags-era handlers: the received bytes, which a handler
 * reads through the Catalog.ItemInfo stream it is (each handler casts it and reads its own
 * message type from it).
 */
namespace Flags
{
    public class EquipSoulData : global::Catalog.ItemInfo
    {
        public EquipSoulData()
        {
        }

        public EquipSoulData(byte[] bytes) : base(bytes)
        {
        }
    }
}
