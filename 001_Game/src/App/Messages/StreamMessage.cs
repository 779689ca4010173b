/*
 * Base of the App.Messages messages: a network message whose fields (none by default) go through
 * the Catalog.ItemInfo stream, whose bytes are the Game.Msg body it is sent and read as.
 */
namespace App.Messages
{
    public class StreamMessage : global::B.NetMessage
    {
        public virtual void Serialize(global::Catalog.ItemInfo stream)
        {
        }

        public virtual void Deserialize(global::Catalog.ItemInfo stream)
        {
        }

        public override void Serialize(global::Game.DynamicPacket packet)
        {
            global::Catalog.ItemInfo aa = new global::Catalog.ItemInfo();
            Serialize(aa);
            packet.Write(aa.GetBytes(), aa.GetLength());
        }

        public override void Deserialize(global::Game.DynamicPacket packet)
        {
            Deserialize(new global::Catalog.ItemInfo(packet.ToArray()));
        }
    }
}
