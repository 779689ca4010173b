// The marriage state of the local player: wedding couple and stage, and the shared-experience
// session (status, start time, duration, experience gathered). There is no main counterpart.
namespace a
{
	internal sealed class MarriageManager
	{
		private static readonly MarriageManager instance = new MarriageManager();

		private uint stage;
		private uint weddingSponsor;
		private uint weddingWife;
		private byte expStatus;
		private float expDeadLine;
		private ushort expDurationTime;
		private uint accExp;
		private byte currentSkill;

		private MarriageManager()
		{
		}

		public static MarriageManager Instance() { return instance; }
		public static MarriageManager GetInstance() { return instance; }

		public void SetStage(uint value) { stage = value; }

		public uint GetWeddingSponsor() { return weddingSponsor; }
		public uint GetWeddingWife() { return weddingWife; }

		public void SetWedding(uint sponsor, uint wife)
		{
			weddingSponsor = sponsor;
			weddingWife = wife;
		}

		public byte GetExpStatus() { return expStatus; }
		public void SetExpStatus(byte value) { expStatus = value; }
		public float GetExpDeadLine() { return expDeadLine; }
		public void SetExpDeadLine(float value) { expDeadLine = value; }
		public ushort GetExpDurationTime() { return expDurationTime; }
		public void SetExpDurationTime(ushort value) { expDurationTime = value; }
		public uint GetAccExp() { return accExp; }
		public void SetAccExp(uint value) { accExp = value; }

		// The marriage skill (1..3) last used for instant experience.
		public byte Current_Skill { get { return currentSkill; } set { currentSkill = value; } }
		public void ReqInstantEXPCmd(byte skill) { Current_Skill = skill; }

		// The marriage tabs. The client's data holds no marriage or marriage award table, and no
		// message of its protocol reports a spouse, a proposal or an award: nothing to load, not
		// married, no award (neutral), and a proposal has no request to go out as.
		public void InitData() { }
		public void InitAwardData() { }
		public bool IsMarried() { return false; }
		public bool CanGetMarryAwardNow() { return false; }

		public void SendProposeMarriageReq()
		{
			UnityEngine.Debug.LogWarning("[MARRY] the client protocol has no propose request");
		}
	}
}
