/*
 * The other lineage's equipment manager (slot = equipment part), joined to the main Game.Logic.RoleEquip:
 * the worn items, their boost level and inlaid gems come from there, and requests go through it.
 */
using client.protocol;
using Game.Logic;

public class EquipManager
{
	private static readonly EquipManager instance = new EquipManager();

	private EquipManager()
	{
	}

	public static EquipManager GetInstance() { return instance; }
	public static EquipManager B() { return instance; }
	public static EquipManager Instance() { return instance; }

	// Chat's developer command: what Open does with its number is not readable, so it only records it.
	private int openedId;
	public void Open(int id) { openedId = id; }

	private static ItemDetail_Equip Detail(byte slot)
	{
		CItemData data = RoleEquip.Instance.GetEquip(slot);
		return data == null ? null : data.m_oItemDetail as ItemDetail_Equip;
	}

	// The worn item of a slot with its boost level and gem tier; null when nothing is worn there.
	public EquipSlot GetItemByID(byte slot)
	{
		CItemData data = RoleEquip.Instance.GetEquip(slot);
		if (data == null)
		{
			return null;
		}
		EquipSlot result = new EquipSlot();
		result.part = slot;
		result.ItemId = data.m_oItemBase.m_dwItemID;
		result.Guid = data.m_oItemBase.m_qwUniqID;
		result.IntensifyLevel = RoleEquip.Instance.GetPartBoostLevel(slot);
		ItemDetail_Equip detail = data.m_oItemDetail as ItemDetail_Equip;
		if (detail != null)
		{
			foreach (uint gemId in detail.m_oVecGemID)
			{
				Game.Item gem = gemId == 0 ? null : Game.ItemManager.Instance.GetItem((int)gemId);
				if (gem != null && gem.Base != null)
				{
					result.tabid += gem.Base.ItemLevel;
				}
			}
		}
		return result;
	}

	// The worn item of a part as the bag views carry it (server entry of RoleEquip's item); null when nothing is worn there.
	public App.Tiles.EquipItemInfo GetEquipInfo(byte part)
	{
		CItemData data = RoleEquip.Instance.GetEquip(part);
		if (data == null)
		{
			return null;
		}
		App.Tiles.EquipItemInfo info = new App.Tiles.EquipItemInfo();
		info.part = part;
		info.cacheData = Game.EquipItem.Of(data);
		return info;
	}

	public App.Tiles.EquipItemInfo a(byte part) { return GetEquipInfo(part); }

	// Every worn item (one entry per equipment part, null where nothing is worn).
	public App.Tiles.EquipItemInfo[] GetAllEquipInfo()
	{
		App.Tiles.EquipItemInfo[] items = new App.Tiles.EquipItemInfo[RoleEquip.Instance.RoleEquipParts.Length];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = GetEquipInfo((byte)i);
		}
		return items;
	}

	// Gem status of a slot: its gem tier (sum of the inlaid gems' levels) in tabid.
	public EquipSlot GetGemInlayTypeStatus(byte slot)
	{
		return GetItemByID(slot);
	}

	// A hole is open when the slot holds an item and the player's level opens that many holes.
	public bool IsGemInlayEnable(byte slot, byte hole)
	{
		return RoleEquip.Instance.GetEquip(slot) != null && hole < RoleEquip.Instance.MaxGemNum;
	}

	// subtype 0 = locked, 1 = open and empty, 2 = holds the gem whose item id is itemtype; null = nothing worn.
	public InlaySlot GetGemInlayStatus(byte slot, byte hole)
	{
		if (RoleEquip.Instance.GetEquip(slot) == null)
		{
			return null;
		}
		InlaySlot result = new InlaySlot();
		ItemDetail_Equip detail = Detail(slot);
		if (!IsGemInlayEnable(slot, hole))
		{
			result.subtype = 0;
		}
		else if (detail != null && hole < detail.m_oVecGemID.Count && detail.m_oVecGemID[hole] != 0)
		{
			result.subtype = 2;
			result.itemtype = detail.m_oVecGemID[hole];
		}
		else
		{
			result.subtype = 1;
		}
		return result;
	}

	// Boost (intensify) request for the worn item of a slot, one step. The main request carries no
	// rune option, so the flag is not sent.
	public void SendIntensify(byte slot, bool rune)
	{
		CItemData data = RoleEquip.Instance.GetEquip(slot);
		if (data != null)
		{
			RoleEquip.Instance.SendMsgEquipBoost(data.m_oItemBase.m_qwUniqID, false, false);
		}
	}
	// Whole-body strength tiers have no main table: every query answers no tier (0 / null), so the tips show none.
	public static int GetEquipStrLv(EquipSlot[] slots) { return 0; }
	public StatSet GetShipStrInfo(int tier) { return null; }
	public StatSet GetEquipStrengthInfo(int tier) { return null; }
	public StatSet GetNextEquipStrengthInfo(int tier) { return null; }
	public int GetTypeNum(int tier) { return 0; }

	// The boost level of a worn slot (exc); null when nothing is worn there.
	public EquipSlot GetEquipStrengthLvData(byte slot) { return GetItemByID(slot); }
}
