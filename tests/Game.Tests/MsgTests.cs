using System.Collections.Generic;
using Game.Msg;
using Xunit;

namespace Game.Tests
{
    public class MsgTests
    {
        [Fact]
        public void MessageDecodesWhatItsSerializeWrote()
        {
            MsgServerPetRefreshList sent = new MsgServerPetRefreshList();
            sent.m_btPetBagSize = 12;
            sent.m_uiLuckyIndex = 7;
            PetData pet = new PetData();
            pet.m_ulDBID = 900000000123UL;
            pet.m_strName = "Pet";
            pet.m_oVecSkill = new List<uint> { 5, 6 };
            sent.m_oVecBagPet.Add(pet);

            DynamicPacket written = new DynamicPacket();
            sent.Serialize(written);
            // A fresh packet over the same bytes, read from the start as a received one is.
            DynamicPacket received = new DynamicPacket(written.ToArray());
            MsgServerPetRefreshList got = new MsgServerPetRefreshList();
            got.Deserialize(received);

            Assert.Equal(MsgServerPetRefreshList.Type, got.GetMsgType());
            Assert.Equal(12, got.m_btPetBagSize);
            Assert.Equal(7u, got.m_uiLuckyIndex);
            Assert.Single(got.m_oVecBagPet);
            Assert.Equal(900000000123UL, got.m_oVecBagPet[0].m_ulDBID);
            Assert.Equal("Pet", got.m_oVecBagPet[0].m_strName);
            Assert.Equal(new List<uint> { 5, 6 }, got.m_oVecBagPet[0].m_oVecSkill);
            Assert.Empty(got.m_oVecStoragePet);
        }
    }
}
