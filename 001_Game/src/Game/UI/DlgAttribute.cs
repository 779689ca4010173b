/*
 * The role attribute panel beside DlgBaseProperty: shows the player's combat attributes, fight
 * power and experience, and refreshes when the server reports new values.
 */
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgAttribute : DlgBase<DlgAttribute, DlgAttributeBehaviour>
	{
		public override string fileName { get { return "dlgattribute.ui"; } }

		protected override void OnShow()
		{
			Refresh();
		}

		protected override void OnRefresh()
		{
			PlayerRole role = PlayerRole.Instance;
			uiBehaviour.m_Label_Attack.SetText(role.HurtAttack.ToString());
			uiBehaviour.m_Label_Defense.SetText(role.HurtDefense.ToString());
			uiBehaviour.m_Label_Destroy.SetText(role.HurtDestroy.ToString());
			uiBehaviour.m_Label_MaxHP.SetText(role.HurtMaxHP.ToString());
			uiBehaviour.m_Label_Hit.SetText(role.HurtHit.ToString());
			uiBehaviour.m_Label_Dodge.SetText(role.HurtDodge.ToString());
			uiBehaviour.m_Label_Crit.SetText(role.HurtCriticalOdds.ToString());
			uiBehaviour.m_Label_CritSub.SetText(role.HurtCriticalOddsSub.ToString());
			uiBehaviour.m_Label_FightPower.SetText(role.FightPower.ToString());
			uiBehaviour.m_Label_Exp.SetText(role.Exp.ToString());
		}
	}
}
