// Soul values of one side of a pet integration (App.Messages.PetIntegrateInfo): soul 1 a single value, souls 2 to 4 a range.
namespace B
{
    public class SoulData
    {
        public uint Soul1Value;
        public uint Soul2Min, Soul2Max;
        public uint Soul3Min, Soul3Max;
        public uint Soul4Min, Soul4Max;

        public static SoulData Read(global::Catalog.ItemInfo aa)
        {
            SoulData s = new SoulData();
            aa.Read(out s.Soul1Value);
            aa.Read(out s.Soul2Min);
            aa.Read(out s.Soul2Max);
            aa.Read(out s.Soul3Min);
            aa.Read(out s.Soul3Max);
            aa.Read(out s.Soul4Min);
            aa.Read(out s.Soul4Max);
            return s;
        }
    }
}
