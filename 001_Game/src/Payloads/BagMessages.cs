/*
 * The bag messages of App.Tiles.PlayerData2: requests it sends and the replies it decodes with a(packet).
 * An item in a bag travels as BagItemRecord lays it out.
 */
using System.Collections.Generic;

namespace Payloads {
	public static class BagItemRecord {
		public static EquipItem Read(global::Catalog.ItemInfo aa) {
			EquipItem item = new EquipItem();
			aa.Read(out item.epe.Guid);
			aa.Read(out item.epe.ItemId);
			aa.Read(out item.epe.Count);
			aa.Read(out item.epe.BagType);
			aa.Read(out item.epe.Slot);
			aa.Read(out item.epe.BindFlags);
			return item;
		}

		public static List<EquipItem> ReadList(global::Catalog.ItemInfo aa) {
			ushort n;
			aa.Read(out n);
			List<EquipItem> list = new List<EquipItem>();
			for (int i = 0; i < n; i++) {
				list.Add(Read(aa));
			}
			return list;
		}
	}

	// Item action request: bag type, item guid and the action.
	public class ItemActionRequest : global::Frames.Block {
		public byte gto;
		public ulong gtp;
		public byte B;

		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(gto); aa.Write(gtp); aa.Write(B); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out gto); aa.Read(out gtp); aa.Read(out B); }
	}

	// Move request: source bag and slot, target bag, target slot (255 first free) and count.
	public class ItemSlotMoveRequest : global::Frames.Block {
		public byte gti;
		public byte B;
		public byte b;
		public byte C;
		public byte c;

		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(gti); aa.Write(B); aa.Write(b); aa.Write(C); aa.Write(c); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out gti); aa.Read(out B); aa.Read(out b); aa.Read(out C); aa.Read(out c); }
	}

	// Slot swap request: bag type and slot.
	public class SlotSwapRequest : global::Frames.Block {
		public byte gvy;
		public byte B;

		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(gvy); aa.Write(B); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out gvy); aa.Read(out B); }
	}

	// Base of the bag replies: a(packet) reads the fields.
	public abstract class BagReply : global::Frames.Block {
		public void a(global::Catalog.ItemInfo aa) { ReadFields(aa); }

		public override void WriteFields(global::Catalog.ItemInfo aa) { }
	}

	// Whole bag list: the size of each bag type and every item.
	public class BagListResponse : BagReply {
		public const ushort TypeId = 261;
		public byte[] grl;
		public List<EquipItem> grm;

		public BagListResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out grl); grm = BagItemRecord.ReadList(aa); }
	}

	// One slot's count changed: bag type, slot and the new count (0 empties it).
	public class SlotUpdateResponse : BagReply {
		public const ushort TypeId = 517;
		public byte grp;
		public byte B;
		public uint grq;

		public SlotUpdateResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out grp); aa.Read(out B); aa.Read(out grq); }
	}

	// Items placed into bags (count 0 empties the slot).
	public class ItemsObtainedResponse : BagReply {
		public const ushort TypeId = 773;
		public List<EquipItem> grt;

		public ItemsObtainedResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { grt = BagItemRecord.ReadList(aa); }
	}

	// Bag money value.
	public class AuctionItemsResponse : BagReply {
		public const ushort TypeId = 1543;
		public uint flw;

		public AuctionItemsResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out flw); }
	}

	// Bound gold value.
	public class ShopSellResponse : BagReply {
		public const ushort TypeId = 2311;
		public uint fmf;

		public ShopSellResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out fmf); }
	}

	// One gained item of an ItemObtainedNotice: item id, count and whether to announce it.
	public class ItemGain {
		public uint exx;
		public int exy;
		public bool exz;
	}

	// Items gained, with the source code.
	public class ItemObtainedNotice : BagReply {
		public const ushort TypeId = 5381;
		public List<ItemGain> guf = new List<ItemGain>();
		public uint gug;

		public ItemObtainedNotice() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			ushort n;
			aa.Read(out n);
			for (int i = 0; i < n; i++) {
				ItemGain g = new ItemGain();
				aa.Read(out g.exx);
				aa.Read(out g.exy);
				aa.Read(out g.exz);
				guf.Add(g);
			}
			aa.Read(out gug);
		}
	}

	// Bag error code.
	public class BagErrorResponse : BagReply {
		public const ushort TypeId = 4357;
		public byte gts;

		public BagErrorResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out gts); }
	}

	// One sold item that can be bought back.
	public class BuyBackSlot {
		public EquipItem item;
	}

	// Buy-back list.
	public class BuyBackListResponse : BagReply {
		public const ushort TypeId = 5125;
		public List<BuyBackSlot> guc;

		public BuyBackListResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			guc = new List<BuyBackSlot>();
			foreach (EquipItem item in BagItemRecord.ReadList(aa)) {
				BuyBackSlot slot = new BuyBackSlot();
				slot.item = item;
				guc.Add(slot);
			}
		}
	}

	// Item action error code.
	public class BagActionError : BagReply {
		public const ushort TypeId = 4869;
		public byte gtz;

		public BagActionError() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out gtz); }
	}

	// Bag capacity result: code, bag type and the new capacity.
	public class BagCapacityResponse : BagReply {
		public const ushort TypeId = 6917;
		public byte B;
		public byte gvb;
		public uint gvc;

		public BagCapacityResponse() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out B); aa.Read(out gvb); aa.Read(out gvc); }
	}
}
