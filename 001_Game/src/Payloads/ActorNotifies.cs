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
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(EntityId); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out EntityId); }
	}

	public class EntityHiddenNotify : global::Frames.Block {
		public const ushort TypeId = 1031;
		public uint EntityId;
		public EntityHiddenNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(EntityId); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out EntityId); }
	}

	public class StateChangeNotify : global::Frames.Block {
		public const ushort TypeId = 5127;
		public uint EntityId;
		public byte State;
		public uint Level;
		public StateChangeNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(EntityId); aa.Write(State); aa.Write(Level); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out EntityId); aa.Read(out State); aa.Read(out Level); }
	}

	// Value > 0 is damage, otherwise healing; Hp is the entity's hp after it.
	public class FlyTextNotify : global::Frames.Block {
		public const ushort TypeId = 6151;
		public uint EntityId;
		public int Value;
		public uint Hp;
		public FlyTextNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(EntityId); aa.Write(Value); aa.Write(Hp); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out EntityId); aa.Read(out Value); aa.Read(out Hp); }
	}

	public class HeadInfoNotify : global::Frames.Block {
		public const ushort TypeId = 6407;
		public uint EntityId;
		public uint Hp;
		public HeadInfoNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }
		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(EntityId); aa.Write(Hp); }
		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out EntityId); aa.Read(out Hp); }
	}
}
