// Reply to IntegrateInfoRequest (message 8710): an error code and, when it is 0, the fused pet, its total value and
// the soul values of its two sides.
namespace J
{
    public class IntegrateInfo
    {
        public uint frameId;
        public uint integrateValue;
        public uint extraAttrCountPoint;
        public uint curTypeId;
        public uint value;
        public uint resid;

        public static IntegrateInfo Read(global::Catalog.ItemInfo stream)
        {
            IntegrateInfo info = new IntegrateInfo();
            stream.Read(out info.frameId);
            stream.Read(out info.integrateValue);
            stream.Read(out info.extraAttrCountPoint);
            stream.Read(out info.curTypeId);
            stream.Read(out info.value);
            stream.Read(out info.resid);
            return info;
        }
    }

    public class IntegrateInfoReply : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 8710;
        public uint retCode;
        public IntegrateInfo joinsInfo;
        public uint intergrateTotalValue;
        public global::B.SoulData quality;
        public global::B.SoulData extraAttrMask;

        public IntegrateInfoReply()
        {
            A(TypeId);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out retCode);
            joinsInfo = null;
            if (retCode == 0)
            {
                joinsInfo = IntegrateInfo.Read(stream);
                stream.Read(out intergrateTotalValue);
                quality = global::B.SoulData.Read(stream);
                extraAttrMask = global::B.SoulData.Read(stream);
            }
        }
    }
}
