/*
 * Shows the opening story as a label that Init fills from every DataOpenshow entry and Update
 * raises each frame, playing the narration voice once. When the label passes y 2.5, or the skip
 * button is pressed, the skip handler shows map loading, sends the enter request for ectype 0x63
 * and hides this dialog. While m_bPreLoadShow is set, the dialog sits 1000 units off to the side
 * and Update does nothing.
 */
namespace Game.UI
{
    using Game.Common;
    using Game.Logic;
    using Game.UI.UICommon;
    using UnityEngine;

    public class DlgStoryline : DlgBase<DlgStoryline, DlgStorylineBehaviour>
    {
        /// <summary>
        /// Set once the enter request is sent, which stops Update from scrolling any further.
        /// </summary>
        private bool m_HaveSendMsg;
        private bool m_HavePlayedVoice;
        /// <summary>
        /// Time of the last accepted skip. It starts at zero, and clicks less than 0.5 seconds
        /// apart are dropped.
        /// </summary>
        private float m_fClickTime;
        public bool m_bPreLoadShow;
        private string m_StoryText = string.Empty;
        /// <summary>
        /// Working label position that Update moves upward. It is also the scroll state compared
        /// with the 2.5 limit.
        /// </summary>
        private Vector3 m_LableInitPos = default(Vector3);

        private void EnterNoviceHelpEctype()
        {
            // New-mode data picks the single-ectype request and flag. Missing data falls back to
            // the standard request.
            DataEctype dataByEctypeID = DataEctypeManager.Instance.GetDataByEctypeID(0x63);
            if ((dataByEctypeID != null) && dataByEctypeID.UseNewMode)
            {
                Ectype.Instance.m_bSingleEctype = true;
                client.protocol.PtcC2GReq_EnterSingleEctype msg = new client.protocol.PtcC2GReq_EnterSingleEctype();
                msg.m_wEctypeID = 0x63;
                Client.Instance.Network.Send(msg);
            }
            else
            {
                Ectype.Instance.m_bSingleEctype = false;
                client.protocol.PtcC2GReq_EnterEctype type2 = new client.protocol.PtcC2GReq_EnterEctype();
                type2.m_wEctypeID = 0x63;
                Client.Instance.Network.Send(type2);
            }
            Singleton<Game.Data.Local>.singleton.EctypeId = 0x63;
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);
        }

        public override void Init()
        {
            // Scrolling starts 0.3 units above the label's laid-out position.
            this.m_LableInitPos = base.uiBehaviour.m_Label_Storyline.gameObject.transform.position + Vector3.up * 0.3f;
            this.m_StoryText = string.Empty;
            // Each entry adds its text and a newline, so entries "A" and "B" give "A\nB\n". An
            // empty list leaves the text empty.
            foreach (DataOpenshow show in DataOpenshowManager.Instance.DataList)
            {
                this.m_StoryText = this.m_StoryText + show.Text + "\n";
            }
            this.m_HaveSendMsg = false;
            this.m_HavePlayedVoice = false;
        }

        protected override void OnShow()
        {
            if (this.m_bPreLoadShow)
            {
                // Pushes the dialog 1000 units right so it is built but off screen. PreLoadHide
                // moves it back.
                base.uiBehaviour.gameObject.transform.position += new Vector3(1000f, 0f, 0f);
            }
            base.uiBehaviour.m_Label_Storyline.SetText(this.m_StoryText);
        }

        private bool OnSkipButtonClicked(IXUIButton iXUIButton)
        {
            // Both the button and Update call this handler. The half-second check keeps a repeat
            // from sending a second request.
            if ((Time.realtimeSinceStartup - this.m_fClickTime) >= 0.5f)
            {
                DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.SetVisible(true);
                this.EnterNoviceHelpEctype();
                this.SetVisible(false);
                this.m_HaveSendMsg = true;
                this.m_fClickTime = Time.realtimeSinceStartup;
            }
            return true;
        }

        public void PreLoadHide()
        {
            // The shift back is applied only when the behaviour is prepared.
            if (base.Prepared)
            {
                base.uiBehaviour.gameObject.transform.position -= new Vector3(1000f, 0f, 0f);
            }
            this.m_bPreLoadShow = false;
            DlgLoginNew singleton = DlgBase<DlgLoginNew, DlgLoginNewBehaviour>.singleton;
            DlgPlayerSelect select = DlgBase<DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton;
            DlgPlayerCreate create = DlgBase<DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton;
            DlgMapLoading loading = DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton;
            DlgNpcTalk talk = DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton;
            singleton.SetVisible(false);
            select.SetVisible(false);
            create.SetVisible(false);
            loading.SetVisible(false);
            talk.SetVisible(false);
        }

        public void PreLoadShow()
        {
            this.m_bPreLoadShow = true;
        }

        public override void RegisterEvent()
        {
            base.uiBehaviour.m_Button_Skip.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnSkipButtonClicked));
        }

        public override void Reset()
        {
        }

        public override void Update()
        {
            if (base.Prepared && !this.m_bPreLoadShow)
            {
                if (!this.m_HaveSendMsg)
                {
                    if (!this.m_HavePlayedVoice)
                    {
                        this.m_HavePlayedVoice = true;
                        EffectManager.Instance.PlayStoryLineVoiceEffect(base.uiBehaviour.m_Button_Skip.gameObject.transform.position);
                    }
                    // The label rises by speed times frame time. At speed 1 with 0.02 s frames, it
                    // moves 0.02 units per frame. Once y passes 2.5, the skip path runs instead of
                    // moving the label.
                    this.m_LableInitPos.y = this.m_LableInitPos.y + (GameConfig.Instance.StoryTextRollingSpeed * Time.deltaTime);
                    if (this.m_LableInitPos.y > 2.5f)
                    {
                        // Null is passed because the handler never reads its button argument.
                        this.OnSkipButtonClicked(null);
                    }
                    else
                    {
                        base.uiBehaviour.m_Label_Storyline.gameObject.transform.position = this.m_LableInitPos;
                    }
                }
            }
        }

        public override string fileName
        {
            get
            {
                return "DlgStoryline.UI";
            }
        }
    }
}
