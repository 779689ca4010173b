/*
 * Actor notices that ActorRegistry handles (codes as Gameplay.ServerMessageHandler registers them):
 * removed (775), hidden (1031), state change (5127), fly text (6151), head info (6407).
 */
namespace Payloads {
	public class EntityRemovedNotify : global::Frames.Block {
		public const ushort TypeId = 775;
		public uint EntityId;
		public EntityRemovedNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }
		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(EntityId); }
		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); }
	}

	public class EntityHiddenNotify : global::Frames.Block {
		public const ushort TypeId = 1031;
		public uint EntityId;
		public EntityHiddenNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }
		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(EntityId); }
		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); }
	}

	public class StateChangeNotify : global::Frames.Block {
		public const ushort TypeId = 5127;
		public uint EntityId;
		public byte State;
		public uint Level;
		public StateChangeNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }
		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(EntityId); stream.Write(State); stream.Write(Level); }
		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); stream.Read(out State); stream.Read(out Level); }
	}

	// Value > 0 is damage, otherwise healing; Hp is the entity's hp after it.
	public class FlyTextNotify : global::Frames.Block {
		public const ushort TypeId = 6151;
		public uint EntityId;
		public int Value;
		public uint Hp;
		public FlyTextNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }
		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(EntityId); stream.Write(Value); stream.Write(Hp); }
		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); stream.Read(out Value); stream.Read(out Hp); }
	}

	public class HeadInfoNotify : global::Frames.Block {
		public const ushort TypeId = 6407;
		public uint EntityId;
		public uint Hp;
		public HeadInfoNotify() { this.A(TypeId); }
		public void Decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }
		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(EntityId); stream.Write(Hp); }
		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); stream.Read(out Hp); }
	}
}
