using Game;

namespace D
{
	// The other lineage's item template: one row of the main item table (Game.DataItem) under the names its callers use.
	public class ItemTemplateRow
	{
		private readonly DataItem row;

		public ItemTemplateRow(DataItem row)
		{
			this.row = row;
		}

		public int GetId() { return row.ID; }
		// What the item leads to (1 a building, 2 a character) and its id: the item table has no such
		// columns, so an item leads nowhere.
		public int GetLinkKind() { return 0; }
		public int GetLinkId() { return 0; }
		// Whether a gain of the item is announced, and whether it opens the senior-equip notice: the item table has
		// no such columns; the main lineage announces every gain and has no senior-equip notice.
		public bool IsGainAnnounced() { return true; }
		public bool HasSeniorEquipNotice() { return false; }

		public string GetName() { return row.ItemName; }
		public string Name() { return row.ItemName; }
		public string getName() { return row.ItemName; }
		public string name() { return row.ItemName; }

		public string Icon() { return row.IconFile; }
		public string icon() { return row.IconFile; }
		public string GetIcon() { return row.IconFile; }
		public string IconName { get { return row.IconFile; } }
		public int Level { get { return row.ItemLevel; } }
		public string GetIconID() { return row.IconFile; }
		public string GetIconPath() { return row.IconFile; }
		public string IconAsset() { return row.IconFile; }
		public string GetItemPicResPath() { return row.IconFile; }
		public string d() { return row.IconFile; }

		public string GetIconName() { return row.IconFile; }
		public string GetIconSmall() { return row.IconFile; }
		public string GetSmallIcon() { return row.IconFile; }
		public string GetSmallIconPath() { return row.IconFile; }
		public string GetGoodName() { return row.ItemName; }
		public string GetRoleName() { return row.ItemName; }
		public string GetTexture() { return row.IconFile; }
		public int GetPrice() { return row.Value; }
		public int currentPrice() { return row.Value; }
		// Unit price, shown as a cost.
		public int c() { return row.Value; }
		// How many of this item the player holds in the bag.
		public int OwnNum() { return Game.Logic.RoleBag.Instance.GetItemNum(row.ID); }

		// Short names the magic box and shop call: id, name, unit price, quality, tradable (a trade type is set), description.
		public int A() { return row.ID; }
		public string B() { return row.ItemName; }
		public int J() { return row.Value; }
		public int cmc() { return row.Quality; }
		public bool IsTradable() { return row.TradeType1 != 0; }
		public string L() { return row.Description; }
		public string GetDescription() { return row.Description; }
		public string szLabel { get { return row.ItemName; } }

		public int Quality() { return row.Quality; }
		public int quality() { return row.Quality; }
		public int GetQuality() { return row.Quality; }
		public int GetQualityType() { return row.Quality; }
		public int GetQualityID() { return row.Quality; }
		public int GetQualityInfo() { return row.Quality; }

		// Cooldown in milliseconds, as the main table keeps it.
		public float GetMaxCD() { return row.ColdDownTime; }

		// The item's kind, which the item catalog matches against its role names: a gem is its role 5 (the inlay's gems,
		// GemTable's rows); other kinds keep the main type name.
		public string GetRole() { return row.ItemType == Game.Msg.ClientConstant.ItemTypeName[2] ? Flags.ElementTypes.RoleAttrs[5] : row.ItemType; }
		public string a() { return GetRole(); }
		// The sub type the item lists sort by (the second trade type, as ItemSubtype reads it).
		public int GetSubType() { return row.TradeType2; }
		// Shared cooldown: the group key and its length in milliseconds (as RoleBag reads them).
		public int GetCoolDownGroup() { return row.ColdDownType; }
		public float H() { return row.ColdDownTime; }
		// The level needed to use the item.
		public int GetNeedLevel() { return row.ItemLevel; }
		// Quick-use items get the shortcut button.
		public bool IsQuickUse() { return row.QuickUse; }
	}
}
