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
            aa.Write(textureId);
            aa.Write(usLevel);
            aa.Write(iAptitude);
            aa.Write(character);
            aa.Write(nature);
            aa.Write(iLearnValue);
            aa.Write(starCount);
            aa.Write((ushort)skillIds.Count);
            foreach (uint id in skillIds)
            {
                aa.Write(id);
            }
        }

        public void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out textureId);
            aa.Read(out usLevel);
            aa.Read(out iAptitude);
            aa.Read(out character);
            aa.Read(out nature);
            aa.Read(out iLearnValue);
            aa.Read(out starCount);
            ushort count;
            aa.Read(out count);
            skillIds.Clear();
            for (int i = 0; i < count; i++)
            {
                uint id;
                aa.Read(out id);
                skillIds.Add(id);
            }
        }
    }
}
