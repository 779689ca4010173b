// A friend record as the other lineage's friend screens read it, taken from the main relation record
// (client.protocol.RelationInfo) or friend request (Game.Logic.ReqInfo) that Game.Logic.RoleRelation keeps.
// The screens name the same values differently (the properties below).
namespace App.Tiles
{
	public class PlayerRecord
	{
		public uint m_odwUId;
		public string m_ostrName = string.Empty;
		public int m_osLevel;
		public byte m_oby8Vocation;
		public byte m_oby8HeadId;
		public uint m_odwCombat;
		public byte m_oby8VipLevel;
		public uint m_odwHelpPoint;
		// The relation records carry no money, so it stays 0 unless a record sets it.
		public uint uMoney;

		public PlayerRecord()
		{
		}

		public PlayerRecord(client.protocol.RelationInfo info)
		{
			m_odwUId = info.m_dwPlayerID;
			m_ostrName = Game.Data.Define.GetStringFromOctets(info.m_strname);
			m_osLevel = info.m_btlevel;
			m_oby8Vocation = (byte)info.m_wProfession;
			m_odwCombat = info.m_dwFightPower;
			Game.Logic.RoleRelation.Instance.GetFightPower(m_odwUId, ref m_odwCombat);
		}

		public PlayerRecord(Game.Logic.ReqInfo info)
		{
			m_odwUId = info.unPlayerId;
			m_ostrName = info.strName ?? string.Empty;
			m_osLevel = (int)info.unLevel;
			m_oby8Vocation = (byte)info.unProfession;
			Game.Logic.RoleRelation.Instance.GetFightPower(m_odwUId, ref m_odwCombat);
		}

		public string Name { get { return m_ostrName; } }
		public string sName { get { return m_ostrName; } }
		public int Level { get { return m_osLevel; } }
		public int nLevel { get { return m_osLevel; } }
		public byte JobId { get { return m_oby8Vocation; } }
		public byte iProfession { get { return m_oby8Vocation; } }
		public byte iHeadIconIndex { get { return m_oby8HeadId; } }
		public byte VipLevel { get { return m_oby8VipLevel; } }
		public uint pkPlayer { get { return m_odwCombat; } }
		public uint Stat1 { get { return m_odwCombat; } }
		public uint Stat2 { get { return m_odwHelpPoint; } }
		public int nFriendly { get { return (int)m_odwHelpPoint; } }
	}
}
