/*
 * The talk dialog at the bottom of the screen. It shows an NPC's common talk, the current line of
 * the main task's dialog (RoleTask), a story step (StoryManager), or the reward of the main task
 * just finished. Next advances the task dialog or the story; on a common talk it closes.
 */
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgNpcTalk : DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>
    {
        public enum DialogType
        {
            Normal,
            Task,
            Story,
            Reward,
            DailyTaskReward,
        }

        // The talk kinds under the name some callers use.
        public static class NpcTalkType
        {
            public const DialogType Normal = DialogType.Normal;
        }

        private string m_strTalk = string.Empty;
        private string m_strName = string.Empty;

        public DialogType TalkType { get; private set; }

        public override string fileName { get { return "DlgNpcTalk.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Next.RegisterClickEventHandler(OnSkipClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        public void ShowCommonDialog(string strTalk, string strNpcName, int nHead)
        {
            TalkType = DialogType.Normal;
            m_strTalk = strTalk;
            m_strName = strNpcName;
            Open();
        }

        public void ShowTaskDialog()
        {
            TalkType = DialogType.Task;
            Open();
        }

        public void ShowStoryDialog()
        {
            TalkType = DialogType.Story;
            Open();
        }

        public void ShowReward()
        {
            TalkType = DialogType.Reward;
            Open();
        }

        private void Open()
        {
            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        public void CloseDlgNpcTalk()
        {
            SetVisible(false);
        }

        protected override void OnRefresh()
        {
            ClearAward();
            switch (TalkType)
            {
                case DialogType.Normal:
                    SetTalk(m_strName, m_strTalk);
                    break;
                case DialogType.Task:
                    RefreshTaskDialog();
                    break;
                case DialogType.Story:
                    // The story step's speaker (an npc.csv row) and text.
                    StoryManager story = StoryManager.Instance;
                    DataStory step = null == story.m_StoryInfos ? null : story.GetCurrentStory();
                    DataNpc speaker = null == step ? null : DataNpcManager.Instance.GetDataByNpcId(step.Speaker);
                    SetTalk(null == speaker ? null : speaker.NpcName, null == step ? null : step.Text);
                    story.ShowNpcAnimAndEffect();
                    break;
                default:
                    SetTalk(string.Empty, string.Empty);
                    RefreshReward();
                    break;
            }
        }

        private void SetTalk(string strName, string strTalk)
        {
            uiBehaviour.m_Label_NpcName.SetText(strName ?? string.Empty);
            uiBehaviour.m_Label_NpcTalk.SetText(strTalk ?? string.Empty);
        }

        private void RefreshTaskDialog()
        {
            TaskDialog.DialogInfo info = RoleTask.Instance.GetDialogInfo();
            if (null == info)
            {
                SetTalk(string.Empty, string.Empty);
                return;
            }
            string strName = string.Empty;
            if (info.Npc == TaskDialog.DialogNpcType.Me)
            {
                strName = PlayerRole.Instance.Name;
                if (PlayerRole.Instance.Profession < Define.TalkHead.Length)
                {
                    uiBehaviour.m_Sprite_Head.SetTexture(Define.TalkHead[PlayerRole.Instance.Profession]);
                }
            }
            else
            {
                DataNpc npc = DataNpcManager.Instance.GetDataByNpcId((int)info.NpcId);
                strName = null == npc ? string.Empty : npc.NpcName;
            }
            string strTalk = (info.DialogContent ?? string.Empty).Replace(TaskDialog.SelfNameFlag, PlayerRole.Instance.Name);
            SetTalk(strName, strTalk);
        }

        private void ClearAward()
        {
            uiBehaviour.m_Label_Exp1.SetText(string.Empty);
            uiBehaviour.m_Label_Money1.SetText(string.Empty);
            uiBehaviour.m_Label_SkillExp1.SetText(string.Empty);
            uiBehaviour.m_List_AwardItem.Clear();
        }

        // The success reward of the main task just finished.
        private void RefreshReward()
        {
            Task task = TaskManager.Instance.GetTask(RoleTask.Instance.PreMainTask);
            if (null == task || null == task.Reward)
            {
                return;
            }
            TaskReward.Reward reward = task.Reward.SuccessReward;
            uiBehaviour.m_Label_Exp1.SetText(reward.Exp.ToString());
            uiBehaviour.m_Label_Money1.SetText(reward.Money.ToString());
            for (int i = 0; i < reward.ItemId.Length; ++i)
            {
                if (0 == reward.ItemId[i])
                {
                    continue;
                }
                IXUIListItem item = uiBehaviour.m_List_AwardItem.AddListItem();
                if (null != item)
                {
                    item.Id = (int)reward.ItemId[i];
                    item.SetText("Label_Count", reward.ItemCount[i].ToString());
                }
            }
        }

        // Next: advances the task dialog or the story, and closes a common talk or a reward.
        public bool OnSkipClick(IXUIButton button)
        {
            switch (TalkType)
            {
                case DialogType.Task:
                    RoleTask.Instance.MainTaskNextDialog();
                    break;
                case DialogType.Story:
                    StoryManager.Instance.MoveNextStep();
                    break;
                default:
                    CloseDlgNpcTalk();
                    break;
            }
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            CloseDlgNpcTalk();
            return true;
        }
    }
}
