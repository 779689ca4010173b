/*
 * The skill messages of App.Tiles.SkillManager: the notices it reads with Read(packet) and the cancel request it sends.
 */
using System.Collections.Generic;

namespace Payloads {
	public abstract class SkillNotify : global::Frames.Block {
		public void Read(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) { }
	}

	public class SkillCooldownNotify : SkillNotify {
		public uint SkillId;
		public uint RemainingMs;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out SkillId); stream.Read(out RemainingMs); }
	}

	// One hit of a skill use: target, damage, hit flags and the XZ the target is pushed to.
	public class SkillHit {
		public uint TargetId;
		public int Damage;
		public byte HitFlags;
		public float MoveX;
		public float MoveZ;
	}

	public class SkillUseNotify : SkillNotify {
		public uint CasterId;
		public uint SkillId;
		public uint SkillLevel;
		public float X;
		public float Z;
		public float MoveX;
		public float MoveZ;
		public SkillHit[] Targets = new SkillHit[0];

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out CasterId); stream.Read(out SkillId); stream.Read(out SkillLevel);
			stream.Read(out X); stream.Read(out Z); stream.Read(out MoveX); stream.Read(out MoveZ);
			ushort n;
			stream.Read(out n);
			Targets = new SkillHit[n];
			for (int i = 0; i < n; i++) {
				SkillHit h = new SkillHit();
				stream.Read(out h.TargetId); stream.Read(out h.Damage); stream.Read(out h.HitFlags); stream.Read(out h.MoveX); stream.Read(out h.MoveZ);
				Targets[i] = h;
			}
		}
	}

	public class SkillFlyTextNotify : SkillNotify {
		public uint CasterId;
		public uint SkillId;
		public uint SkillLevel;
		public uint Tick;
		public float X;
		public float Z;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out CasterId); stream.Read(out SkillId); stream.Read(out SkillLevel); stream.Read(out Tick); stream.Read(out X); stream.Read(out Z); }
	}

	public class SkillIconNotify : SkillNotify {
		public uint CasterId;
		public uint SkillId;
		public uint SkillLevel;
		public uint Tick;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out CasterId); stream.Read(out SkillId); stream.Read(out SkillLevel); stream.Read(out Tick); }
	}

	public class SkillEffectStartNotify : SkillNotify {
		public uint EntityId;
		public uint SkillId;
		public uint SkillLevel;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); stream.Read(out SkillId); stream.Read(out SkillLevel); }
	}

	public class SkillEffectEndNotify : SkillEffectStartNotify {
	}

	public class SkillFailureNotify : SkillNotify {
		public uint ErrorCode;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out ErrorCode); }
	}

	// Result 0 is success.
	public class SkillUpdateNotify : SkillNotify {
		public uint Result;
		public uint SkillId;
		public uint Level;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out Result); stream.Read(out SkillId); stream.Read(out Level); }
	}

	public class SkillRemoveNotify : SkillNotify {
		public uint SkillId;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out SkillId); }
	}

	public class SkillRecord {
		public uint SkillId;
		public uint Level;
		public uint RemainingMs;
	}

	public class SkillListNotify : SkillNotify {
		public List<SkillRecord> Skills = new List<SkillRecord>();

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			ushort n;
			stream.Read(out n);
			Skills = new List<SkillRecord>(n);
			for (int i = 0; i < n; i++) {
				SkillRecord r = new SkillRecord();
				stream.Read(out r.SkillId); stream.Read(out r.Level); stream.Read(out r.RemainingMs);
				Skills.Add(r);
			}
		}
	}

	public class SlotLayoutEntry {
		public int Index;
		public int SkillId;
		public int Kind;
		public int Level;
	}

	public class SlotLayoutNotify : SkillNotify {
		public List<SlotLayoutEntry> Entries = new List<SlotLayoutEntry>();

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			ushort n;
			stream.Read(out n);
			Entries = new List<SlotLayoutEntry>(n);
			for (int i = 0; i < n; i++) {
				SlotLayoutEntry e = new SlotLayoutEntry();
				stream.Read(out e.Index); stream.Read(out e.SkillId); stream.Read(out e.Kind); stream.Read(out e.Level);
				Entries.Add(e);
			}
		}
	}

	public class EntityStateNotify : SkillNotify {
		public uint EntityId;
		public int Index;
		public int SkillId;
		public int Kind;
		public int Level;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); stream.Read(out Index); stream.Read(out SkillId); stream.Read(out Kind); stream.Read(out Level); }
	}

	public class EntityFlagNotify : SkillNotify {
		public uint EntityId;
		public uint Flags;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); stream.Read(out Flags); }
	}

	public class EntityMoveNotify : SkillNotify {
		public uint EntityId;
		public uint State;

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out EntityId); stream.Read(out State); }
	}

	// Cancel request for the skill in a bar slot.
	public class CancelSkillRequest : global::Frames.Block {
		public ushort Slot;

		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(Slot); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out Slot); }
	}
}
