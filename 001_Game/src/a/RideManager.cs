using UnityEngine;

namespace a
{
	// The local player's mount: whether one is owned (ride kind 1), whether it is ridden, and the cooldown before
	// it can be ridden again. The main lineage has no mount messages, so nothing grants a mount and the ride
	// buttons that check GetRideKind/GetNumber stay hidden.
	internal sealed class RideManager
	{
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(RideManager));
		private static readonly RideManager instance = new RideManager();

		private int rideKind;
		private bool riding;
		private float rideCoolDownEnd;
		private RidePetData ridePetData;

		public enum AttributeKind
		{
			BASE_MAX_HP,
			ATTACK,
			DEFEND,
			CRITICAL_HURT,
			TENACITY,
			DODGE,
			// The short names of the mount-upgrade panel (DlgRideSuccess); GetHorseBaseAttr reads them as the above.
			atk,
			critdmg,
			pdef,
			hit,
			hp
		}

		private RideManager()
		{
		}

		public static RideManager Instance() { return instance; }
		public static RideManager GetInstance() { return instance; }
		public static RideManager A() { return instance; }

		// The quick menu's auto-path entry: walks to the current main task's npc.
		public void StartAutoPath() { Game.Logic.RoleTask.Instance.TaskHelp(); }

		// Opens the feature of an activity named by a hidden key; its meaning is unread, so neutral: nothing visible.
		public void d() { }

		public int GetRideKind() { return rideKind; }
		public int GetNumber() { return rideKind; }
		public bool HasRide() { return riding; }

		// The owned mount's data; null while no mount is owned.
		public RidePetData RidePetData { get { return ridePetData; } }
		public RidePetData RideInfo { get { return ridePetData; } }
		public RidePetData RideItem { get { return ridePetData; } }

		public int GetHorseBaseAttr(RideConfig config, AttributeKind kind)
		{
			switch (kind)
			{
				case AttributeKind.atk: kind = AttributeKind.ATTACK; break;
				case AttributeKind.critdmg: kind = AttributeKind.CRITICAL_HURT; break;
				case AttributeKind.pdef: kind = AttributeKind.DEFEND; break;
				case AttributeKind.hp: kind = AttributeKind.BASE_MAX_HP; break;
				case AttributeKind.hit: kind = AttributeKind.TENACITY; break;
			}
			return GetAttrByString(config, kind);
		}

		public int GetAttrByString(RideConfig config, AttributeKind kind)
		{
			int value;
			return config != null && config.Attributes.TryGetValue(kind.ToString(), out value) ? value : 0;
		}

		public RideConfig GetRideDataBySubLv(int subLv)
		{
			return ConfigManager.GetInstance().GetRideDataByStarLv(subLv);
		}

		// Seconds left before the mount can be ridden again.
		public float GetRideTime()
		{
			return Mathf.Max(0f, rideCoolDownEnd - Time.time);
		}

		public void Ride()
		{
			if (rideKind != 1 || riding || GetRideTime() > 0f)
			{
				Log.DebugFormat("Ride refused: kind {0}, riding {1}", rideKind, riding);
				return;
			}
			riding = true;
		}

		public void Deride()
		{
			riding = false;
		}

		// The ride button of the joystick panel: mounts or dismounts.
		public void RiderSkillTask()
		{
			if (riding)
			{
				Deride();
			}
			else
			{
				Ride();
			}
		}
	}
}
