/*
 * Actor notices that ActorRegistry handles (codes as Gameplay.ServerMessageHandler registers them):
 * removed (775), hidden (1031), state change (5127), fly text (6151), head info (6407).
 */
namespace Payloads {
	public class EntityRemovedNotify : global::Frames.Block {
		public const ushort TypeId = 775;
		public uint EntityId;
		public EntityRemovedNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.A(EntityId); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.A(out EntityId); }
	}

	public class EntityHiddenNotify : global::Frames.Block {
		public const ushort TypeId = 1031;
		public uint EntityId;
		public EntityHiddenNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.A(EntityId); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.A(out EntityId); }
	}

	public class StateChangeNotify : global::Frames.Block {
		public const ushort TypeId = 5127;
		public uint EntityId;
		public byte State;
		public uint Level;
		public StateChangeNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.A(EntityId); aa.A(State); aa.A(Level); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.A(out EntityId); aa.A(out State); aa.A(out Level); }
	}

	// Value > 0 is damage, otherwise healing; Hp is the entity's hp after it.
	public class FlyTextNotify : global::Frames.Block {
		public const ushort TypeId = 6151;
		public uint EntityId;
		public int Value;
		public uint Hp;
		public FlyTextNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.A(EntityId); aa.A(Value); aa.A(Hp); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.A(out EntityId); aa.A(out Value); aa.A(out Hp); }
	}

	public class HeadInfoNotify : global::Frames.Block {
		public const ushort TypeId = 6407;
		public uint EntityId;
		public uint Hp;
		public HeadInfoNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.A(EntityId); aa.A(Hp); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.A(out EntityId); aa.A(out Hp); }
	}
}
