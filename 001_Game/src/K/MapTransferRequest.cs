/*
 * The world map's transfer request (DlgWorldMap): the map to go to and its enter mode (0: none chosen).
 */
namespace K
{
    public class MapTransferRequest : global::App.Gameplay.GameplayMessage
    {
        public ushort MapId;
        public byte EnterMode;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(MapId);
            stream.Write(EnterMode);
        }
    }
}
