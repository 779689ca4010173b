// The other lineage's auto-fight switch, joined to the main Game.Logic.EctypeFightAssistant; the
// hang radius (how far auto fight roams) is kept here.
namespace App.Tiles
{
	internal sealed class AutoFightManager
	{
		private static readonly AutoFightManager instance = new AutoFightManager();

		private float hangRadius = 10f;
		private readonly AutoFightConfig config = new AutoFightConfig();

		private AutoFightManager()
		{
			OnDialogHidden();
		}

		public static AutoFightManager Instance() { return instance; }

		private static Game.Logic.EctypeFightAssistant Assistant
		{
			get { return Game.Logic.EctypeFightAssistant.Instance; }
		}

		public bool CurState() { return Assistant.m_bStart; }
		public bool IsAutoBatter() { return Assistant.m_bStart; }
		public void StartAndPersistAuto() { Assistant.Start(); }
		public void OnStartAutoBatter() { Assistant.Start(); }
		public void StopAuto() { Assistant.Stop(); }
		public void Stop() { Assistant.Stop(); }
		public void OnStopAutoBatter() { Assistant.Stop(); }
		// A cast ended: an auto fight waiting on its attack looks for its next action.
		public void OnSkillEnd()
		{
			if (Assistant.m_bStart && Assistant.m_currentState == Game.Logic.EctypeFightAssistant.FSMState.AfterAttackMode)
			{
				Assistant.m_currentState = Game.Logic.EctypeFightAssistant.FSMState.CheckActionMode;
			}
		}
		// GameContext's arrival after a map change: ResetForChangeMap continues a running fight from its check step,
		// RestartRoleAutoFight restarts the fight the role had on (as the main Update does after map loading).
		public void ResetForChangeMap() { Assistant.ResetForChangeMap(); }
		public void RestartRoleAutoFight()
		{
			if (!Assistant.m_bStart && Assistant.CanRoleAutoFight())
			{
				Assistant.Start();
			}
		}
		// An automatic path step or cast was issued: meaning not fully read, so it only lets a waiting fight continue.
		public float GetHangRadius() { return hangRadius; }
		public void SetHangRadius(float radius) { hangRadius = radius; config.m_hangRadius = (byte)radius; }

		public AutoFightConfig GetConfig() { return config; }

		// The settings dialog closed: its hang radius becomes the stored one.
		public void OnDialogHidden() { config.m_hangRadius = (byte)hangRadius; }
	}
}
