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
        public float X;
        public float Z;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(X);
            stream.Write(Z);
        }
    }

    // Destination dropped: glw nonzero when it applies, glx the map it names.
    public class DestinationDroppedNotify : global::App.Gameplay.GameplayMessage
    {
        public const ushort TypeId = 6914;
        public byte Applies;
        public ushort MapId;

        public DestinationDroppedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Read(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Applies);
            stream.Read(out MapId);
        }
    }

    // Transfer finished: the map to enter.
    public class TransferFinishedRequest : global::App.Gameplay.GameplayMessage
    {
        public ushort MapId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(MapId);
        }
    }
}
