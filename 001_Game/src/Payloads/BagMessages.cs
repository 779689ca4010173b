/*
 * The bag messages of App.Tiles.PlayerData2: requests it sends and the replies it decodes with a(packet).
 * An item in a bag travels as BagItemRecord lays it out.
 */
using System.Collections.Generic;

namespace Payloads {
	public static class BagItemRecord {
		public static EquipItem Read(global::Catalog.ItemInfo stream) {
			EquipItem item = new EquipItem();
			stream.Read(out item.Entry.Guid);
			stream.Read(out item.Entry.ItemId);
			stream.Read(out item.Entry.Count);
			stream.Read(out item.Entry.BagType);
			stream.Read(out item.Entry.Slot);
			stream.Read(out item.Entry.BindFlags);
			return item;
		}

		public static List<EquipItem> ReadList(global::Catalog.ItemInfo stream) {
			ushort n;
			stream.Read(out n);
			List<EquipItem> list = new List<EquipItem>();
			for (int i = 0; i < n; i++) {
				list.Add(Read(stream));
			}
			return list;
		}
	}

	// Item action request: bag type, item guid and the action.
	public class ItemActionRequest : global::Frames.Block {
		public byte bagType;
		public ulong itemGuid;
		public byte action;

		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(bagType); stream.Write(itemGuid); stream.Write(action); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out bagType); stream.Read(out itemGuid); stream.Read(out action); }
	}

	// Move request: source bag and slot, target bag, target slot (255 first free) and count.
	public class ItemSlotMoveRequest : global::Frames.Block {
		public byte fromBag;
		public byte fromSlot;
		public byte toBag;
		public byte toSlot;
		public byte count;

		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(fromBag); stream.Write(fromSlot); stream.Write(toBag); stream.Write(toSlot); stream.Write(count); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out fromBag); stream.Read(out fromSlot); stream.Read(out toBag); stream.Read(out toSlot); stream.Read(out count); }
	}

	// Slot swap request: bag type and slot.
	public class SlotSwapRequest : global::Frames.Block {
		public byte bagType;
		public byte slot;

		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(bagType); stream.Write(slot); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out bagType); stream.Read(out slot); }
	}

	// Base of the bag replies: ReadFields(packet) reads the fields.
	public abstract class BagReply : global::Frames.Block {
		public override void WriteFields(global::Catalog.ItemInfo stream) { }
	}

	// Whole bag list: the size of each bag type and every item.
	public class BagListResponse : BagReply {
		public const ushort TypeId = 261;
		public byte[] bagSizes;
		public List<EquipItem> items;

		public BagListResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out bagSizes); items = BagItemRecord.ReadList(stream); }
	}

	// One slot's count changed: bag type, slot and the new count (0 empties it).
	public class SlotUpdateResponse : BagReply {
		public const ushort TypeId = 517;
		public byte bagType;
		public byte slot;
		public uint count;

		public SlotUpdateResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out bagType); stream.Read(out slot); stream.Read(out count); }
	}

	// Items placed into bags (count 0 empties the slot).
	public class ItemsObtainedResponse : BagReply {
		public const ushort TypeId = 773;
		public List<EquipItem> items;

		public ItemsObtainedResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { items = BagItemRecord.ReadList(stream); }
	}

	// Bag money value.
	public class AuctionItemsResponse : BagReply {
		public const ushort TypeId = 1543;
		public uint money;

		public AuctionItemsResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out money); }
	}

	// Bound gold value.
	public class ShopSellResponse : BagReply {
		public const ushort TypeId = 2311;
		public uint boundGold;

		public ShopSellResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out boundGold); }
	}

	// One gained item of an ItemObtainedNotice: item id, count and whether to announce it.
	public class ItemGain {
		public uint itemId;
		public int count;
		public bool announce;
	}

	// Items gained, with the source code.
	public class ItemObtainedNotice : BagReply {
		public const ushort TypeId = 5381;
		public List<ItemGain> items = new List<ItemGain>();
		public uint source;

		public ItemObtainedNotice() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			ushort n;
			stream.Read(out n);
			for (int i = 0; i < n; i++) {
				ItemGain g = new ItemGain();
				stream.Read(out g.itemId);
				stream.Read(out g.count);
				stream.Read(out g.announce);
				items.Add(g);
			}
			stream.Read(out source);
		}
	}

	// Bag error code.
	public class BagErrorResponse : BagReply {
		public const ushort TypeId = 4357;
		public byte errorCode;

		public BagErrorResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out errorCode); }
	}

	// One sold item that can be bought back.
	public class BuyBackSlot {
		public EquipItem item;
	}

	// Buy-back list.
	public class BuyBackListResponse : BagReply {
		public const ushort TypeId = 5125;
		public List<BuyBackSlot> slots;

		public BuyBackListResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			slots = new List<BuyBackSlot>();
			foreach (EquipItem item in BagItemRecord.ReadList(stream)) {
				BuyBackSlot slot = new BuyBackSlot();
				slot.item = item;
				slots.Add(slot);
			}
		}
	}

	// Item action error code.
	public class BagActionError : BagReply {
		public const ushort TypeId = 4869;
		public byte errorCode;

		public BagActionError() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out errorCode); }
	}

	// Bag capacity result: code, bag type and the new capacity.
	public class BagCapacityResponse : BagReply {
		public const ushort TypeId = 6917;
		public byte code;
		public byte bagType;
		public uint capacity;

		public BagCapacityResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out code); stream.Read(out bagType); stream.Read(out capacity); }
	}
}
