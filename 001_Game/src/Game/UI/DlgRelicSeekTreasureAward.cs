/*
 * Shows the result of a relic treasure run, then leaves it when a 15-second countdown ends or when
 * the player clicks the award button. ShowAward stores the outcome, ectype ID and guild flag,
 * which OnShow reads. On success, OnShow builds the basic reward list and, for guild teams, the
 * guild list, then starts a six-second reveal timer. Update runs that timer to show the messages
 * in stages and ticks the countdown. ProcessMousePress lets a press skip the reveal, and
 * LeaveRelicTreasure returns the player to the main city and notifies the server.
 */
namespace Game.UI
{
    using Game.UI.UICommon;
    using System;
    using UnityEngine;

    public class DlgRelicSeekTreasureAward : DlgBase<DlgRelicSeekTreasureAward, DlgRelicSeekTreasureAwardBehaviour>
    {
        /// <summary>
        /// Number of reward lines written into the basic and guild messages; these counts set the
        /// background heights and the slide speed.
        /// </summary>
        private int m_AwardCount1;
        private int m_AwardCount2;
        private int m_CountDownTime;
        private float m_fDeltaTime;
        private float m_fLastClickTime;
        /// <summary>
        /// Reveal timer in seconds: set to 6 on a successful show and run down to 0 by Update.
        /// </summary>
        private float m_fLeftTime;
        private float m_fUpSpeed = 1f;
        private bool m_bMessage1PosSaved;
        private Vector3 m_Message1StartPos;
        private Vector3 m_Message2StartPos;
        private bool m_bGuildTeam;
        private bool m_bSuccess;
        private int m_EctypeID;
        /// <summary>
        /// While true, Update keeps revealing messages; a press handled in ProcessMousePress clears
        /// it so they stay hidden.
        /// </summary>
        private bool NeedShowAward;

        public void InitAwardInfo()
        {
            int num = 0;
            string msg = string.Empty;
            // With no data row for this ectype nothing is filled in, and the labels and
            // backgrounds keep whatever they showed before.
            DataDevilgate dataByEctypeID = DataDevilgateManager.Instance.GetDataByEctypeID(this.m_EctypeID);
            if (dataByEctypeID != null)
            {
                // Money, gold and exp each add one line only when nonzero, and a newline goes only
                // between lines, never before the first.
                if (dataByEctypeID.ClearMoney != 0)
                {
                    msg = msg + string.Format(LocalString.Instance.Get("RelicTreasure_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Money"), dataByEctypeID.ClearMoney);
                    num++;
                }
                if (dataByEctypeID.ClearGold != 0)
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        msg = msg + "\n";
                    }
                    msg = msg + string.Format(LocalString.Instance.Get("RelicTreasure_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Gold"), dataByEctypeID.ClearGold);
                    num++;
                }
                if (dataByEctypeID.ClearExp != 0)
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        msg = msg + "\n";
                    }
                    msg = msg + string.Format(LocalString.Instance.Get("RelicTreasure_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Exp"), dataByEctypeID.ClearExp);
                    num++;
                }
                if (!string.IsNullOrEmpty(dataByEctypeID.ClearItem))
                {
                    // ClearItem holds entries such as 1001=2;1002=1, each an item ID and a count.
                    // An entry that doesn't split into exactly two parts, such as the empty one
                    // after a trailing semicolon, is skipped, as is an ID that ItemManager doesn't
                    // know. A non-numeric ID makes Convert.ToInt32 throw.
                    foreach (string str2 in dataByEctypeID.ClearItem.Split(new char[] { ';' }))
                    {
                        string[] strArray2 = str2.Split(new char[] { '=' });
                        if (strArray2.Length == 2)
                        {
                            Item item = ItemManager.Instance.GetItem(Convert.ToInt32(strArray2[0]));
                            if (item != null)
                            {
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    msg = msg + "\n";
                                }
                                // The count is inserted as the raw text after the equals sign.
                                // Example: ClearMoney 500, ClearExp 200 and ClearItem 1001=2; with
                                // item 1001 known gives three lines, so num is 3.
                                msg = msg + string.Format(LocalString.Instance.Get("RelicTreasure_AwardInfo"), item.Base.ItemName, strArray2[1]);
                                num++;
                            }
                        }
                    }
                }
                base.uiBehaviour.m_Label_RelicAwardInfo2.SetText(LocalString.Instance.Get("RelicTreasure_BasicAward"));
                base.uiBehaviour.m_Label_RelicAwardInfo.SetText(msg);
                // Only the y scale changes, taken from the line count, so the first background
                // grows with the basic list; x and z are kept.
                base.uiBehaviour.m_SlicedSprite_BG1.gameObject.transform.localScale = new Vector3(base.uiBehaviour.m_SlicedSprite_BG1.gameObject.transform.localScale.x, Game.Logic.WorldBossManager.GetAwardSpriteYScale(num), base.uiBehaviour.m_SlicedSprite_BG1.gameObject.transform.localScale.z);
                this.m_AwardCount1 = num;
                // Reset so that m_AwardCount2 stays 0 when the team isn't a guild team.
                num = 0;
                if (this.m_bGuildTeam)
                {
                    msg = string.Empty;
                    if (!string.IsNullOrEmpty(dataByEctypeID.GuildItem))
                    {
                        foreach (string str4 in dataByEctypeID.GuildItem.Split(new char[] { ';' }))
                        {
                            string[] strArray4 = str4.Split(new char[] { '=' });
                            if (strArray4.Length == 2)
                            {
                                Item item2 = ItemManager.Instance.GetItem(Convert.ToInt32(strArray4[0]));
                                if (item2 != null)
                                {
                                    if (!string.IsNullOrEmpty(msg))
                                    {
                                        msg = msg + "\n";
                                    }
                                    msg = msg + string.Format(LocalString.Instance.Get("RelicTreasure_AwardInfo"), item2.Base.ItemName, strArray4[1]);
                                    num++;
                                }
                            }
                        }
                    }
                    base.uiBehaviour.m_Label_RelicAwardInfo2_G.SetText(LocalString.Instance.Get("RelicTreasure_GuildAward"));
                    base.uiBehaviour.m_Label_RelicAwardInfo_G.SetText(msg);
                    base.uiBehaviour.m_SlicedSprite_BG2.gameObject.transform.localScale = new Vector3(base.uiBehaviour.m_SlicedSprite_BG2.gameObject.transform.localScale.x, Game.Logic.WorldBossManager.GetAwardSpriteYScale(num), base.uiBehaviour.m_SlicedSprite_BG2.gameObject.transform.localScale.z);
                }
                this.m_AwardCount2 = num;
                // For guild teams, the guild message takes the basic message's starting spot,
                // because the basic one slides up out of the way. Otherwise the basic message
                // moves to the guild message's position.
                if (!this.m_bMessage1PosSaved)
                {
                    this.m_Message1StartPos = base.uiBehaviour.m_Message1.gameObject.transform.localPosition;
                    this.m_Message2StartPos = base.uiBehaviour.m_Message2.gameObject.transform.localPosition;
                    this.m_bMessage1PosSaved = true;
                }
                if (this.m_bGuildTeam)
                {
                    base.uiBehaviour.m_Message1.gameObject.transform.localPosition = this.m_Message1StartPos;
                    base.uiBehaviour.m_Message2.gameObject.transform.localPosition = base.uiBehaviour.m_Message1.gameObject.transform.localPosition;
                }
                else
                {
                    base.uiBehaviour.m_Message1.gameObject.transform.localPosition = this.m_Message2StartPos;
                }
                // Example: if both scales come to 10, the speed is (10 + 10) * 1.2 + 30 = 54 units
                // per second. Update slides the message only while the timer is between 4 and 3,
                // so it rises about that many units in total.
                this.m_fUpSpeed = ((Game.Logic.WorldBossManager.GetAwardSpriteYScale(this.m_AwardCount1) + Game.Logic.WorldBossManager.GetAwardSpriteYScale(this.m_AwardCount2)) * 1.2f) + 30f;
            }
        }

        public void LeaveRelicTreasure()
        {
            // The local leave and the switch to the main UI group happen before the request is
            // sent. The request marks the run unfinished exactly when it was not a success.
            Game.Logic.Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
            client.protocol.PtcC2GReq_LeaveEctype proto = new client.protocol.PtcC2GReq_LeaveEctype {
                m_bEctypeNotFinish = !this.m_bSuccess
            };
            Client.Instance.Network.Send(proto);
        }

        public bool OnClickButtonLeave(IXUIButton iXUIButton)
        {
            // Clicks less than half a second after the last accepted one are ignored, so a double
            // click doesn't send two leave requests; true is returned either way.
            if ((Time.time - this.m_fLastClickTime) < 0.5f)
            {
                return true;
            }
            this.m_fLastClickTime = Time.time;
            this.LeaveRelicTreasure();
            return true;
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            // The award button is the only registered control and acts as the leave button.
            base.uiBehaviour.m_Button_Award.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClickButtonLeave));
        }

        public void ShowAward(bool bSuccess, int ectypeID, bool bGuildTeam)
        {
            // OnShow reads these fields, and InitAwardInfo reads the ectype ID, so they are stored
            // before the dialog is made visible.
            this.m_bSuccess = bSuccess;
            this.m_bGuildTeam = bGuildTeam;
            this.m_EctypeID = ectypeID;
            this.SetVisible(true);
            if (this.m_bSuccess)
            {
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else
            {
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }
        }

        protected override void OnShow()
        {
            base.uiBehaviour.m_Message1.SetVisible(false);
            base.uiBehaviour.m_Message2.SetVisible(false);
            if (this.m_bSuccess)
            {
                base.uiBehaviour.m_Sprite_light001.SetVisible(true);
                base.uiBehaviour.m_Sprite_light002.SetVisible(false);
                base.uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("RelicTreasure_Result_Success"));
                this.NeedShowAward = true;
                // The reveal timer and award lists are set only on success; on failure the first
                // block of Update never runs.
                this.m_fLeftTime = 6f;
                Game.Logic.RelicTreasure.Instance.RelicTreasureEnd();
                this.InitAwardInfo();
            }
            else
            {
                base.uiBehaviour.m_Sprite_light001.SetVisible(false);
                base.uiBehaviour.m_Sprite_light002.SetVisible(true);
                base.uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("RelicTreasure_Result_Fail"));
                this.NeedShowAward = false;
            }
            this.m_CountDownTime = 15;
            base.uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), this.m_CountDownTime));
            this.m_fDeltaTime = 0f;
        }

        public void ProcessMousePress()
        {
            if (this.IsVisible() && this.Prepared)
            {
                // A press skips the reveal only after a short delay. For a non-guild team this is
                // at 4.5 seconds left, 0.5 s after the first message appears. For a guild team it
                // is at 2.5 seconds left, 0.5 s after the second message appears.
                if (!this.m_bGuildTeam)
                {
                    if (this.m_fLeftTime < 4.5f)
                    {
                        base.uiBehaviour.m_Message1.SetVisible(false);
                        this.NeedShowAward = false;
                    }
                }
                else if (this.m_fLeftTime < 2.5f)
                {
                    base.uiBehaviour.m_Message1.SetVisible(false);
                    base.uiBehaviour.m_Message2.SetVisible(false);
                    this.NeedShowAward = false;
                }
            }
        }

        public override void Update()
        {
            if (this.IsVisible() && this.Prepared && this.m_bSuccess)
            {
                if (this.NeedShowAward)
                {
                    // Timeline from a 6-second start: the first message appears at 5 seconds left
                    // (1 s in). For guild teams it slides up between 4 and 3 seconds left, and the
                    // guild message appears once fewer than 3 remain. Each check runs every frame
                    // while its condition holds.
                    if (this.m_fLeftTime <= 5f)
                    {
                        base.uiBehaviour.m_Message1.SetVisible(true);
                    }
                    if ((this.m_fLeftTime <= 4f) && (this.m_fLeftTime >= 3f) && this.m_bGuildTeam)
                    {
                        base.uiBehaviour.m_Message1.gameObject.transform.localPosition += new Vector3(0f, this.m_fUpSpeed * Time.deltaTime, 0f);
                    }
                    if ((this.m_fLeftTime < 3f) && this.m_bGuildTeam)
                    {
                        base.uiBehaviour.m_Message2.SetVisible(true);
                    }
                }
                this.m_fLeftTime -= Time.deltaTime;
                if (this.m_fLeftTime <= 0f)
                {
                    this.m_fLeftTime = 0f;
                }
            }
            if (this.IsVisible() && this.Prepared)
            {
                this.m_fDeltaTime += Time.deltaTime;
                // The overshoot past one second is dropped on reset, so each tick lasts at least a
                // second and the 15 ticks can take slightly longer than 15 s.
                if (this.m_fDeltaTime >= 1f)
                {
                    this.m_fDeltaTime = 0f;
                    this.m_CountDownTime--;
                    if (this.m_CountDownTime >= 0)
                    {
                        base.uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), this.m_CountDownTime));
                    }
                    // The equality test is true only on the tick that reaches zero, so the leave
                    // runs once even if the dialog stays visible and the count falls below zero.
                    if (this.m_CountDownTime == 0)
                    {
                        this.LeaveRelicTreasure();
                    }
                }
            }
        }

        public override string fileName
        {
            get
            {
                return "DlgRelicSeekTreasureAward.UI";
            }
        }
    }
}
