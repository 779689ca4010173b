// Look-up of another player's fused pet (DlgSeeIntegrate); the reply is message 8710.
namespace J
{
    public class IntegrateInfoRequest : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 8709;
        public uint playerId;

        public IntegrateInfoRequest()
        {
            A(TypeId);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(playerId);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out playerId);
        }
    }
}
