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

        public void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(textureId);
            stream.Write(usLevel);
            stream.Write(iAptitude);
            stream.Write(character);
            stream.Write(nature);
            stream.Write(iLearnValue);
            stream.Write(starCount);
            stream.Write((ushort)skillIds.Count);
            foreach (uint id in skillIds)
            {
                stream.Write(id);
            }
        }

        public void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out textureId);
            stream.Read(out usLevel);
            stream.Read(out iAptitude);
            stream.Read(out character);
            stream.Read(out nature);
            stream.Read(out iLearnValue);
            stream.Read(out starCount);
            ushort count;
            stream.Read(out count);
            skillIds.Clear();
            for (int i = 0; i < count; i++)
            {
                uint id;
                stream.Read(out id);
                skillIds.Add(id);
            }
        }
    }
}
