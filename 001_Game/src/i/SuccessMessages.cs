/*
 * The soul-success exchange of DlgEquipSoulSuccess: the request for the stone count and the
 * reply that carries it (fpq).
 */
namespace i
{
    public class SoulSuccessRequest : global::App.Gameplay.GameplayMessage
    {
    }

    public class SoulSuccessReply : global::App.Gameplay.GameplayMessage
    {
        public uint StoneCount;

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Read(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out StoneCount);
        }
    }
}
