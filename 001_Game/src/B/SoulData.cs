// Soul values of one side of a pet integration (App.Messages.PetIntegrateInfo): soul 1 a single value, souls 2 to 4 a range.
namespace B
{
    public class SoulData
    {
        public uint Soul1Value;
        public uint Soul2Min, Soul2Max;
        public uint Soul3Min, Soul3Max;
        public uint Soul4Min, Soul4Max;

        public static SoulData Read(global::Catalog.ItemInfo stream)
        {
            SoulData s = new SoulData();
            stream.Read(out s.Soul1Value);
            stream.Read(out s.Soul2Min);
            stream.Read(out s.Soul2Max);
            stream.Read(out s.Soul3Min);
            stream.Read(out s.Soul3Max);
            stream.Read(out s.Soul4Min);
            stream.Read(out s.Soul4Max);
            return s;
        }
    }
}
