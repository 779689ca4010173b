/*
 * The target and entity notices of Flags.ActorRegistry: the select request it sends and the
 * notices it decodes (codes as registered in Gameplay.ServerMessageHandler).
 */
namespace K
{
    public class SelectTargetRequest : global::App.Gameplay.GameplayMessage
    {
        public uint TargetId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(TargetId);
        }
    }

    public class TargetChangedNotify : global::App.Gameplay.GameplayMessage
    {
        public const ushort TypeId = 4098;
        public uint TargetId;
        // 1: the new target plays its activation effect.
        public byte ShowEffect;

        public TargetChangedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Read(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out TargetId);
            stream.Read(out ShowEffect);
        }
    }

    public class ShowAttackNotify : global::App.Gameplay.GameplayMessage
    {
        public const ushort TypeId = 8450;
        public uint EntityId;

        public ShowAttackNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Read(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out EntityId);
        }
    }

    public class PkInviteNotify : global::App.Gameplay.GameplayMessage
    {
        public const ushort TypeId = 8706;
        public uint InviterId;

        public PkInviteNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Read(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out InviterId);
        }
    }

    public class HpChangeNotify : global::App.Gameplay.GameplayMessage
    {
        public const ushort TypeId = 9218;
        public uint EntityId;
        public uint OwnerId;

        public HpChangeNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Read(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out EntityId);
            stream.Read(out OwnerId);
        }
    }
}
