/*
 * The novice guide overlay. NoviceHelpManager shows it for a help id, either in the screen centre
 * (the teaching group) or as an arrow at the target's position, and closes it. The close and OK
 * buttons end the current help and let the manager trigger the next one.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgNoviceHelp : DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>
	{
		private int m_nHelpID = -1;
		private Vector3 m_vPos = Vector3.zero;
		private IXUIObject m_target;

		public int FlyEffectid { get; private set; }

		public DlgNoviceHelp()
		{
			FlyEffectid = EffectManager.ErrorEffectId;
		}

		public override string fileName { get { return "dlgnovicehelp.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.m_Button_Close4.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.m_Button_Ok5.RegisterClickEventHandler(OnCloseClick);
		}

		public override void Reset()
		{
			m_nHelpID = -1;
			m_vPos = Vector3.zero;
			m_target = null;
			FlyEffectid = EffectManager.ErrorEffectId;
		}

		public void Show(int nHelpID, Vector3 pos, IXUIObject target)
		{
			m_nHelpID = nHelpID;
			m_vPos = pos;
			m_target = target;
			if (IsVisible() && Prepared)
			{
				OnShow();
			}
			else
			{
				SetVisible(true);
			}
		}

		public void Close()
		{
			m_target = null;
			if (IsVisible())
			{
				SetVisible(false);
			}
		}

		protected override void OnShow()
		{
			DataNovicehelp data = DataNovicehelpManager.Instance.GetDataByID(m_nHelpID);
			bool bCentre = m_target == null || (data != null && data.HelpType == 1);
			uiBehaviour.m_Group_Teaching.SetVisible(bCentre);
			uiBehaviour.m_Group_Arrow.SetVisible(!bCentre);
			if (!bCentre)
			{
				uiBehaviour.m_Group_Arrow.gameObject.transform.position = m_vPos;
			}
		}

		private bool OnCloseClick(IXUIButton button)
		{
			NoviceHelpManager.singleton.CloseHelp(true);
			return true;
		}
	}
}
