/*
 * Drives a single guild confirmation box that is reused for six questions: dissolving or leaving
 * the guild, handing leadership to a member, kicking a member, and two skill prompts. A Show
 * method records the question in m_Mode, plus a target ID and name where one is needed, and makes
 * the box visible. RefreshImplement then fills the title and three info labels from localized
 * strings for that mode. The OK handler reads the same mode to send the matching guild request or
 * open another dialog, and every button hides the box.
 */
namespace Game.UI
{
    public class DlgGuildConfirmBox : DlgBase<DlgGuildConfirmBox, DlgGuildConfirmBoxBehaviour>
    {
        /// <summary>
        /// Set only by ShowKickOut and ShowChangeChairMan. The other Show methods leave the
        /// previous values in place, and their text and actions never read them.
        /// </summary>
        public uint TargetID;
        public string TargetName = string.Empty;

        private enum ShowMode
        {
            Dissolve,
            SkillMedalNotEnough,
            QueryLearnSkill,
            Exit,
            Change,
            Kick,
        }

        /// <summary>
        /// Starts as Dissolve, the enum's first value, until a Show method sets it, and keeps its
        /// value after the box hides.
        /// </summary>
        private ShowMode m_Mode;

        public override string fileName
        {
            get
            {
                return "DlgGuildConfirmBox.UI";
            }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        /// <summary>
        /// Ok2 confirms, while No2 and Close both just hide the box without sending anything.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Ok2.RegisterClickEventHandler(OnConfirm);
            uiBehaviour.m_Button_No2.RegisterClickEventHandler(OnCancel);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnExit);
        }

        bool OnExit(UICommon.IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }

        bool OnCancel(UICommon.IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Mode and target are set before showing because RefreshImplement and OnConfirm both read
        /// them. The direct Refresh call redraws the labels from them.
        /// </summary>
        public void ShowKickOut(uint id, string name)
        {
            m_Mode = ShowMode.Kick;
            TargetID = id;
            TargetName = name;

            SetVisible(true);
            Refresh();
        }

        /// <summary>
        /// Example: after ShowKickOut(42, name), OK sends SendReqForKickPlayer(42) and hides
        /// DlgChatSelect, then the box hides. The two skill modes send nothing and open the donate
        /// or skill dialog instead. The final hide runs for every mode, including the empty
        /// default.
        /// </summary>
        bool OnConfirm(UICommon.IXUIButton uiButton)
        {
            switch (m_Mode)
            {
                case ShowMode.Exit:
                    Logic.RoleGuild.Instance.SendReqForGuildLeave();
                    break;
                case ShowMode.Dissolve:
                    Logic.RoleGuild.Instance.SendReqForGuildDissolve();
                    break;
                case ShowMode.Change:
                    Logic.RoleGuild.Instance.SendReqForGuildChangeChairMan(TargetID);
                    DlgChatSelect.singleton.SetVisible(false);
                    break;
                case ShowMode.SkillMedalNotEnough:
                    DlgGuildDonate.singleton.SetVisible(true);
                    break;
                case ShowMode.QueryLearnSkill:
                    DlgGuildSkill.singleton.SetVisible(true);
                    break;
                case ShowMode.Kick:
                    Logic.RoleGuild.Instance.SendReqForKickPlayer(TargetID);
                    DlgChatSelect.singleton.SetVisible(false);
                    break;
                default:
                    break;
            }
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Dissolve, exit and the skill prompts need no target, so these methods set only the mode
        /// before showing.
        /// </summary>
        public void ShowDissolve()
        {
            m_Mode = ShowMode.Dissolve;
            SetVisible(true);
        }

        public void ShowExit()
        {
            m_Mode = ShowMode.Exit;
            SetVisible(true);
        }

        public void ShowSkillMedalNotEnough()
        {
            m_Mode = ShowMode.SkillMedalNotEnough;
            SetVisible(true);
        }

        public void ShowQueryGuildSkill()
        {
            m_Mode = ShowMode.QueryLearnSkill;
            SetVisible(true);
        }

        /// <summary>
        /// The target is stored before the mode and visibility change, so DispChange and OnConfirm
        /// see the new member when the box opens.
        /// </summary>
        public void ShowChangeChairMan(uint pID, string name)
        {
            TargetID = pID;
            TargetName = name;
            m_Mode = ShowMode.Change;
            SetVisible(true);
        }

        /// <summary>
        /// Each time the box is shown, the labels are rebuilt from the current mode.
        /// </summary>
        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Each mode writes all four labels, Title and Info1 to Info3, so no text from an earlier
        /// question survives a switch.
        /// </summary>
        protected override void RefreshImplement()
        {
            switch (m_Mode)
            {
                case ShowMode.Dissolve:
                    DispDissovle();
                    break;
                case ShowMode.Exit:
                    DispExit();
                    break;
                case ShowMode.Change:
                    DispChange();
                    break;
                case ShowMode.QueryLearnSkill:
                    DispQueryLearnSkill();
                    break;
                case ShowMode.SkillMedalNotEnough:
                    DispQSkillMedalNotEnoughl();
                    break;
                case ShowMode.Kick:
                    DispKickOut();
                    break;
            }
        }

        void DispKickOut()
        {
            // TargetName is passed to string.Format as argument 0, so it appears wherever the
            // localized caption and hint place {0}.
            uiBehaviour.m_Label_Title.SetText(string.Format(LocalString.Instance.Get("GUILD_CONFIRM_CAPTION_KICKOUT"), TargetName));
            uiBehaviour.m_Label_Info1.SetText(string.Format(LocalString.Instance.Get("GUILD_CONFIRM_HINT_KICKOUT"), TargetName));
            // The two warning strings are joined by a newline into one multi-line label.
            string warning = LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_KICKOUT1") + "\n" + LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_KICKOUT2");
            uiBehaviour.m_Label_Info2.SetText(warning);
            uiBehaviour.m_Label_Info3.SetText(LocalString.Instance.Get("GUILD_CONFIRM_QUERY_KICKOUT"));
        }

        void DispDissovle()
        {
            uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GUILD_CONFIRM_CAPTION_DISSOLVE"));
            uiBehaviour.m_Label_Info1.SetText(LocalString.Instance.Get("GUILD_CONFIRM_HINT_DISSOLVE"));
            // Each of the four warning lines is followed by a newline, including the last, so the
            // label ends with an empty line.
            string warning = LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_DISSOLVE1") + "\n" + LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_DISSOLVE2") + "\n" + LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_DISSOLVE3") + "\n" + LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_DISSOLVE4") + "\n";
            uiBehaviour.m_Label_Info2.SetText(warning);
            uiBehaviour.m_Label_Info3.SetText(LocalString.Instance.Get("GUILD_CONFIRM_QUERY_DISSOLVE"));
        }

        void DispQueryLearnSkill()
        {
            // Skill prompts have no caption or closing question, so Title and Info3 are set to
            // empty text to clear whatever a previous mode left there.
            uiBehaviour.m_Label_Title.SetText("");
            uiBehaviour.m_Label_Info1.SetText(LocalString.Instance.Get("GUILD_CONFIRM_NEW_GUILD_SKILL"));
            uiBehaviour.m_Label_Info2.SetText(LocalString.Instance.Get("GUILD_CONFIRM_NEW_GUILD_SKILL_QUERY"));
            uiBehaviour.m_Label_Info3.SetText("");
        }

        void DispQSkillMedalNotEnoughl()
        {
            uiBehaviour.m_Label_Title.SetText("");
            uiBehaviour.m_Label_Info1.SetText(LocalString.Instance.Get("GUILD_CONFIRM_MEDAL_NOTENOUGH"));
            uiBehaviour.m_Label_Info2.SetText(LocalString.Instance.Get("GUILD_CONFIRM_MEDAL_NOTENOUGH_QUERY"));
            uiBehaviour.m_Label_Info3.SetText("");
        }

        void DispExit()
        {

            uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GUILD_CONFIRM_CAPTION_EXIT"));
            uiBehaviour.m_Label_Info1.SetText(LocalString.Instance.Get("GUILD_CONFIRM_HINT_EXIT"));
            uiBehaviour.m_Label_Info2.SetText(LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_EXIT"));
            uiBehaviour.m_Label_Info3.SetText(LocalString.Instance.Get("GUILD_CONFIRM_QUERY_EXIT"));
        }

        void DispChange()
        {
            uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GUILD_CONFIRM_CAPTION_CHANGECHAIRMAN"));
            // The new leader's name goes into the hint and the warning, while the caption and the
            // question stay fixed.
            uiBehaviour.m_Label_Info1.SetText(string.Format(LocalString.Instance.Get("GUILD_CONFIRM_HINT_CHANGECHAIRMAN"), TargetName));
            uiBehaviour.m_Label_Info2.SetText(string.Format(LocalString.Instance.Get("GUILD_CONFIRM_WARINGING_CHANGECHAIRMAN"), TargetName));
            uiBehaviour.m_Label_Info3.SetText(LocalString.Instance.Get("GUILD_CONFIRM_QUERY_CHANGECHAIRMAN"));
        }
    }
}
