/*
 * The local player's own move messages (Flags.GameContext): the position sync it sends, the notice
 * that drops a cross-map destination (code 6914, registered in Gameplay.ServerMessageHandler) and
 * the transfer-finished request with the map to enter.
 */
namespace K
{
    // Position sync: x and z of the local player.
    public class PositionSyncRequest : global::App.Gameplay.GameplayMessage
    {
        public float gje;
        public float gjf;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(gje);
            aa.A(gjf);
        }
    }

    // Destination dropped: glw nonzero when it applies, glx the map it names.
    public class DestinationDroppedNotify : global::App.Gameplay.GameplayMessage
    {
        public const ushort TypeId = 6914;
        public byte glw;
        public ushort glx;

        public DestinationDroppedNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Read(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out glw);
            aa.A(out glx);
        }
    }

    // Transfer finished: the map to enter.
    public class TransferFinishedRequest : global::App.Gameplay.GameplayMessage
    {
        public ushort gle;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(gle);
        }
    }
}
