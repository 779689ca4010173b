// One recruit quality of the expedition and how many free recruits of it are left today.
namespace Game.Msg
{
    public class ExpeditionRecruitData : IDynamicData
    {
        public byte m_btQuality;
        public byte m_btFreeTimes;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btQuality);
            packet.Write(m_btFreeTimes);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btQuality);
            packet.Read(out m_btFreeTimes);
        }
    }
}
