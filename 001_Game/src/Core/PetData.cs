using System.Collections.Generic;

// Another player's pet as PetInfoResponse carries it: template, level, strengthen, quality, nature, growth, stars, skills.
namespace Core
{
    public class PetData
    {
        public uint textureId;
        public ushort usLevel;
        public int iAptitude;
        public byte character;
        public byte nature;
        public int iLearnValue;
        public byte starCount;
        public List<uint> skillIds = new List<uint>();

        public void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(textureId);
            aa.A(usLevel);
            aa.A(iAptitude);
            aa.A(character);
            aa.A(nature);
            aa.A(iLearnValue);
            aa.A(starCount);
            aa.A((ushort)skillIds.Count);
            foreach (uint id in skillIds)
            {
                aa.A(id);
            }
        }

        public void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out textureId);
            aa.A(out usLevel);
            aa.A(out iAptitude);
            aa.A(out character);
            aa.A(out nature);
            aa.A(out iLearnValue);
            aa.A(out starCount);
            ushort count;
            aa.A(out count);
            skillIds.Clear();
            for (int i = 0; i < count; i++)
            {
                uint id;
                aa.A(out id);
                skillIds.Add(id);
            }
        }
    }
}
