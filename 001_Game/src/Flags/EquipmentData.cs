namespace Flags
{
    // Detail payload of an equipment item: the soul/affix ids set in its slots (0 = empty).
    public class EquipmentData
    {
        public ushort[] AffixIds = new ushort[0];

        public ushort[] Melement { get { return AffixIds; } set { AffixIds = value; } }
        public ushort[] GemIds { get { return AffixIds; } set { AffixIds = value; } }
    }
}
