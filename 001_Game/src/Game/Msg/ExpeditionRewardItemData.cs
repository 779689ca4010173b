// One item of an expedition reward: the item's id and how many.
namespace Game.Msg
{
    public class ExpeditionRewardItemData : IDynamicData
    {
        public uint m_uiItemId;
        public uint m_uiItemNum;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiItemId);
            packet.Write(m_uiItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiItemId);
            packet.Read(out m_uiItemNum);
        }
    }
}
