/*
 * Sends head-up panel calls to the layout in use: DlgMe when the factory reports the dynamic
 * layout, DlgMePhone otherwise. It keeps the novice-help step that both layouts read.
 */
namespace Game.UI
{
	public class DlgMeDynamic : DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>
	{
		int m_nInstanceTypeId;

		protected override IDlgMeDynamic ResolveDynamicInterface(bool bDynamic)
		{
			if (bDynamic)
			{
				return DlgMe.singleton;
			}
			return DlgMePhone.singleton;
		}

		// NoviceHelpManager's step (1001..1013); the layout is shown again so it reads the new step.
		public void SetStatus(int nStatus)
		{
			m_nInstanceTypeId = nStatus;
			GetBehaviour.SetVisible(GetBehaviour.IsVisible());
		}

		public int GetInstanceTypeId()
		{
			return m_nInstanceTypeId;
		}

		public void Activate()
		{
			GetBehaviour.RefreshCompensateButton();
		}

		public void SetNameText(string name)
		{
			GetBehaviour.SetNameText(name);
		}

		// The callers' names for the layout members.
		public void RefreshMailCount() { GetBehaviour.Initialize(); }
		public void RefreshCompensateButtonState() { GetBehaviour.RefreshCompensateButton(); }
		public void RefreshFirstBloodButtonState() { GetBehaviour.Refresh(); }
		public void RefreshFightPower() { GetBehaviour.RefreshFightPower(); }
		public void HideHpBar() { GetBehaviour.RefreshFightPower(); }
	}
}
