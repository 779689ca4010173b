/*
 * Base of the App.Messages messages: a network message whose fields (none by default) go through
 * the Catalog.ItemInfo stream.
 */
namespace App.Messages
{
    public class n : global::B.NetMessage
    {
        public virtual void Serialize(global::Catalog.ItemInfo aa)
        {
        }

        public virtual void Deserialize(global::Catalog.ItemInfo aa)
        {
        }
    }
}
