/*
 * The player's corner panel: head, name, level, fight power, VIP level, the main task's name and
 * hint with its hint effect, and the notification button with its count.
 */
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgMe_1 : DlgBase<DlgMe_1, DlgMe_1Behaviour>
    {
        private string m_strTaskName = string.Empty;
        private string m_strTaskHint = string.Empty;
        private uint m_unProgressTaskId = 0;
        private bool m_bTaskRunning = false;
        private int m_nNotifyCount = 0;
        private bool m_bBraveState = false;

        public override string fileName { get { return "DlgMe_1.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
            m_strTaskName = string.Empty;
            m_strTaskHint = string.Empty;
            m_unProgressTaskId = 0;
            m_bTaskRunning = false;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Flash.RegisterClickEventHandler(OnFlashClick);
            uiBehaviour.m_Button_Task.RegisterClickEventHandler(OnTaskClick);
            uiBehaviour.m_Button_Mail.RegisterClickEventHandler(OnMailClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            PlayerRole role = PlayerRole.Instance;
            uiBehaviour.m_Label_Name.SetText(role.Name ?? string.Empty);
            uiBehaviour.m_Label_Lv.SetText(role.Level.ToString());
            if (role.Profession < Define.PlayerHead.Length)
            {
                uiBehaviour.m_Texture_Head.SetTexture(Define.PlayerHead[role.Profession]);
            }
            UpdateFightPower();
            UpdateVipInfo();
            uiBehaviour.m_Label_Name_Task.SetText(m_strTaskName);
            uiBehaviour.m_Label_Name2_Task.SetText(m_strTaskHint);
            RefreshTaskHintEffect();
            SetNotifyUIInfo(m_nNotifyCount);
            SetBraveLevelState(m_bBraveState);
        }

        public void UpdateFightPower()
        {
            if (Prepared)
            {
                uiBehaviour.m_Label_Fighting.SetText(PlayerRole.Instance.FightPower.ToString());
            }
        }

        public void UpdateVipInfo()
        {
            if (Prepared)
            {
                uiBehaviour.m_Label_VIP.SetText(PlayerRole.Instance.VipLv.ToString());
            }
        }

        public void SetTaskAssitantInfo(string strName, string strHint)
        {
            m_strTaskName = strName ?? string.Empty;
            m_strTaskHint = strHint ?? string.Empty;
            if (Prepared)
            {
                uiBehaviour.m_Label_Name_Task.SetText(m_strTaskName);
                uiBehaviour.m_Label_Name2_Task.SetText(m_strTaskHint);
            }
        }

        public void SetTaskProgressStart(uint unTaskId)
        {
            m_unProgressTaskId = unTaskId;
            m_bTaskRunning = false;
            RefreshTaskHintEffect();
        }

        public void SetTaskProgressMiddle(uint unTaskId)
        {
            m_unProgressTaskId = unTaskId;
            m_bTaskRunning = true;
            RefreshTaskHintEffect();
        }

        public void SetTaskProgressFinish(uint unTaskId)
        {
            if (unTaskId == m_unProgressTaskId)
            {
                m_bTaskRunning = false;
            }
            RefreshTaskHintEffect();
        }

        // The effect shows while the main task waits at an NPC: to be accepted or handed in.
        public void RefreshTaskHintEffect()
        {
            if (!Prepared)
            {
                return;
            }
            RoleTask.TaskAcceptState state = RoleTask.Instance.MainTaskStatus;
            uiBehaviour.m_TaskEffect.SetVisible(!m_bTaskRunning &&
                (state == RoleTask.TaskAcceptState.Acceptable || state == RoleTask.TaskAcceptState.Compelte));
        }

        // Counts the notifications that pass their notify demand, as the notification list does.
        public void CheckNotifyItems()
        {
            int nCount = 0;
            bool bBrave = false;
            foreach (DataNotifycenter notify in DataNotifycenterManager.Instance.DataList)
            {
                if (NotifyCenter.Instance.CheckNotifyType(notify, (int)NotifyDemand.Notify))
                {
                    ++nCount;
                }
                if (!bBrave && notify.ID != (int)NotifyType.BRAVE_COMMON_CLICK && notify.ID != (int)NotifyType.BRAVE_HERO_CLICK
                    && NotifyCenter.Instance.CheckNotifyType(notify, (int)NotifyDemand.Button))
                {
                    bBrave = true;
                }
            }
            SetBraveLevelState(bBrave);
            SetNotifyUIInfo(nCount);
        }

        public void SetNotifyUIInfo(int nCount)
        {
            m_nNotifyCount = nCount;
            if (Prepared)
            {
                uiBehaviour.m_Button_Flash.SetVisible(nCount > 0);
                uiBehaviour.m_Label_Flash.SetText(nCount.ToString());
            }
        }

        public void SetBraveLevelState(bool bState)
        {
            m_bBraveState = bState;
            if (Prepared)
            {
                uiBehaviour.m_Sprite.SetVisible(bState);
            }
        }

        public bool MouseInButtonFlash()
        {
            return Prepared && IsVisible() && uiBehaviour.m_Button_Flash.IsMouseIn();
        }

        // The task hint: walks the player to the NPC of the main task's next step.
        private bool OnTaskClick(IXUIButton button)
        {
            return RoleTask.Instance.TaskHelp();
        }

        // The mail button opens the mail tab of the main window, as the dungeon HUD's does.
        private bool OnMailClick(IXUIButton button)
        {
            if (!DlgMailList.singleton.IsVisible())
            {
                DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Mail);
            }
            return true;
        }

        private bool OnFlashClick(IXUIButton button)
        {
            DlgInform.singleton.SetVisible(!DlgInform.singleton.IsVisible());
            return true;
        }
    }
}
