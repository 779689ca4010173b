/*
 * Drives the stage-by-stage challenge screen. Each page pairs two stage IDs (odd, then even)
 * across six nodes: start, fight, reward box, fight, reward box and a door to the next page.
 * OnShow rebuilds the page and places the player marker from the server's progress record. Update
 * runs every step from a set of timestamps that are zero when idle: the marker walk, the page
 * switch through the door, the boss box reveal and hide, queued reward popups, and resending
 * stalled match or reward requests every four seconds. MoveTo is the only way a walk starts, and
 * it refuses while any of those timers is running.
 */
using System.Collections.Generic;
using Game.Data;
using Game.UI.UICommon;
using UnityEngine;

using EchoChromeProperty = client.protocol.EchoChromeProperty;

namespace Game.UI
{
    public class DlgEchochrome : DlgBase<DlgEchochrome, DlgEchochromeBehaviour>
    {
        /// <summary>
        /// Per-node payload stored on a list item's Data, with the stage ID kept in the item's
        /// DataType. Update reads it when the marker arrives to choose between a match request, a
        /// monster fight or a reward request.
        /// </summary>
        public class NodeData
        {
            /// <summary>
            /// True for reward-box nodes (indices 2 and 4); false for fight nodes (1 and 3).
            /// </summary>
            public bool m_bAward;
            public bool m_bMonster; // 上一关是Boss,这一关是奖励关时，奖励关为一只怪
            public NodeData(bool bAward, bool bMonster)
            {
                m_bAward = bAward;
                m_bMonster = bMonster;
            }
        }
        /// <summary>
        /// Name of the UI layout asset this dialog loads.
        /// </summary>
        public override string fileName
        {
            get { return "DlgEchochrome.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed nodes; each page list gets the six of a page
            // (start, two fights, two boxes, door), whose children are made as the code asks for them.
            for (int i = uiBehaviour.m_List_Pass01.Count; i < 6; i++) uiBehaviour.m_List_Pass01.AddListItem();
            for (int i = uiBehaviour.m_List_Pass02.Count; i < 6; i++) uiBehaviour.m_List_Pass02.AddListItem();
            // Its player marker has no Animation either; the layout's carries the clips OnShow times the page switch by.
            if (null == uiBehaviour.m_Player_Animation.gameObject.animation) uiBehaviour.m_Player_Animation.gameObject.AddComponent<Animation>();
        }

        public override void Reset()
        {

        }

        private int m_BossWarningEffectId = -1;

        /// <summary>
        /// Stage node buttons are not wired here; OnShow and ShowNextPage register them on every
        /// list item.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_State.RegisterClickEventHandler(OnClickButtonState);
            uiBehaviour.m_Button_Challenge.RegisterClickEventHandler(OnClickButtonChallenge);
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnClickButtonCancel);
        }

        /// <summary>
        /// Always reports the click as handled, even when CloseDlg refuses to close during a page
        /// switch.
        /// </summary>
        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            CloseDlg();
            return true;
        }

        /// <summary>
        /// Also stops the two looping effects whose ids this dialog owns, so none keep playing
        /// after the dialog is hidden.
        /// </summary>
        public void CloseDlg()
        {
            if (m_fListStartMoveTime != 0)
            {
                // 开始动态列表切换时，不允许关闭，否则影响DlgEchochromeResult判断
                return;
            }
            StopBossWarningEffect();
            SetVisible(false);
            m_bEchochromeOpened = false;
            if (m_iDoorEffectId != -1)
            {
                EffectManager.Instance.StopEffect(m_iDoorEffectId);
                m_iDoorEffectId = -1;
            }
        }

        /// <summary>
        /// Reuses the world boss info dialog to show this mode's rule title and text.
        /// </summary>
        public bool OnClickButtonState(IXUIButton iXUIButton)
        {
            DlgWorldBossState.singleton.ShowInfo(LocalString.Instance.Get("Echochrome_Rule_Title"), LocalString.Instance.Get("Echochrome_Rule_Content"));
            return true;
        }

        /// <summary>
        /// Every timer and flag is reset first, because any nonzero leftover from a previous
        /// opening would make MoveTo refuse all input.
        /// </summary>
        protected override void OnShow()
        {
            m_bEchochromeOpened = true;
            m_bCanMoveNextStep = true;
            m_fStartMoveTime = 0;
            m_fListStartMoveTime = 0;
            m_bNeedPlayBossEffect = false;
            m_fPlayBossEffect = 0;
            m_fPlayBossDisappearEffect = 0;
            m_bNeedPlaySmoke = false;
            m_fClickMatchTime = 0;
            m_fClickRewardTime = 0;
            m_iDoorEffectId = -1;

            uiBehaviour.m_Text_Icon_Player.SetTexture(Define.TalkHead[PlayerRole.Instance.Profession]);
            uiBehaviour.m_Group_Player.gameObject.SetActive(true);
            uiBehaviour.m_DlgArenaVs.gameObject.SetActive(false);
            // Saved depth that SetCurrentPos, MoveTo and Update restore after each world-space
            // move, so the marker keeps its own z layer.
            m_fPlayerPosZ = uiBehaviour.m_Group_Player.gameObject.transform.localPosition.z;

            int CurEchoChromeID = (int)Logic.Echochrome.Instance.m_EchoChromeInfo.m_dwCurEchoChromeID;
            int EchochromeID1 = 0;
            int EchochromeID2 = 0;
            bool bIsAwardStage = false;
            // Both reward flags start from the same server flag; the branches below decide which
            // of the two boxes it applies to.
            bool bList2Reward = Logic.Echochrome.Instance.m_EchoChromeInfo.m_bRewardAccept;
            bool bList1Reward = Logic.Echochrome.Instance.m_EchoChromeInfo.m_bRewardAccept;
            bool bList1Monster = Logic.Echochrome.Instance.m_EchoChromeInfo.m_bIsMonster;
            
            // No progress yet: the first page, stages 1 and 2, with nothing beaten or claimed.
            if (CurEchoChromeID == 0)
            {
                EchochromeID1 = 1;
                EchochromeID2 = 2;
                bIsAwardStage = false;
                bList2Reward = false;
                bList1Reward = false;
                bList1Monster = false;
            }
            else if (CurEchoChromeID % 2 == 1)
            {
                // 挑战关卡开始
                EchochromeID1 = CurEchoChromeID;
                // Odd current ID means the first fight on the page is won. Example: current 3
                // gives stages 3 and 4 on the page; the second box can't be claimed yet, so only
                // bList2Reward keeps the server flag.
                EchochromeID2 = CurEchoChromeID + 1;
                bIsAwardStage = true;
                bList1Reward = false;
                bList1Monster = false;
            }
            else
            {
                // Even current ID means the second fight is won. Example: current 4 gives stages 3
                // and 4; the first box is treated as already claimed, and bList1Reward keeps the
                // server flag.
                EchochromeID1 = CurEchoChromeID - 1;
                EchochromeID2 = CurEchoChromeID;
                bIsAwardStage = false;
                bList2Reward = true;
            }

            // Example with MaxEchochromeCount 10 and current 4: the page becomes stages 5 and 6
            // with every flag cleared. The shift is skipped when the page already ends at the last
            // stage.
            if (Logic.Echochrome.Instance.m_EchoChromeInfo.m_bIsTransfer && EchochromeID2 != Logic.Echochrome.Instance.MaxEchochromeCount)
            {
                // 中途跳页时，当列表显示到最后一页倒数第二页时
                EchochromeID1 += 2;
                EchochromeID2 += 2;
                bList2Reward = false;
                bList1Reward = false;
                bList1Monster = false;
            }

            m_EchochromeID1 = EchochromeID1;
            m_EchochromeID2 = EchochromeID2;
            // Page number comes from the even stage ID: stages 5 and 6 give page 3, and a maximum
            // of 10 gives 5 pages.
            m_iCurrentPage = m_EchochromeID2 / 2;
            m_iTotalPage = Logic.Echochrome.Instance.MaxEchochromeCount / 2;

            uiBehaviour.m_Label_Floor.SetText(string.Format(LocalString.Instance.Get("Echochrome_CurrentPageInfo"), m_iCurrentPage, m_iTotalPage));
            uiBehaviour.m_Label_Times.SetText(string.Format(LocalString.Instance.Get("Echochrome_LeftChanllengeCount"), Logic.Echochrome.Instance.m_EchoChromeInfo.m_dwLeftCount));

            // Odd pages use Pass01 and even pages use Pass02, so the page being shown and the next
            // page are always on different lists that Update can swap.
            if (m_iCurrentPage % 2 == 1)
            {
                m_CurrentList = uiBehaviour.m_List_Pass01;
                m_List2 = uiBehaviour.m_List_Pass02;
            }
            else
            {
                m_CurrentList = uiBehaviour.m_List_Pass02;
                m_List2 = uiBehaviour.m_List_Pass01;
            }

            // 玩家头像位置
            if (Logic.Echochrome.Instance.m_EchoChromeInfo.m_dwCurEchoChromeID == 0)
            {
                // Node indices: 0 start, 1 and 3 fights, 2 and 4 boxes, 5 door. SetCurrentPos must
                // run before the loop below, which highlights the node after m_iCurrentIndex.
                SetCurrentPos(0);
            }
            else if (Logic.Echochrome.Instance.m_EchoChromeInfo.m_bIsTransfer)
            {
                // Marker goes to the door node and the finish screen opens; any other transfer
                // starts at node 0 of the shifted page.
                if (CurEchoChromeID == Logic.Echochrome.Instance.MaxEchochromeCount)
                {
                    // 最后一关胜利，需要播放结算界面
                    SetCurrentPos(5);
                    DlgEchochromeResult.singleton.ShowFinish();
                }
                else
                {
                    SetCurrentPos(0);
                }
            }
            else if (bIsAwardStage)
            {
                // Example current 3, box not yet claimed: the marker stays on fight node 1 so the
                // next step is box 2. Once claimed it stands on box 2.
                if (bList2Reward)
                {
                    SetCurrentPos(2);
                }
                else
                {
                    SetCurrentPos(1);
                }
            }
            else
            {
                // Example current 4: the marker stands on fight node 3 until the second box is
                // claimed, then on box 4.
                if (bList1Reward)
                {
                    SetCurrentPos(4);
                }
                else
                {
                    SetCurrentPos(3);
                }
            }

            // Sets up each node of the visible page: hides the boss portrait, wires the click,
            // lights only the next reachable node, clears any smoke, then fills in per-index
            // sprites and NodeData.
            for (int i = 0; i < m_CurrentList.Count; i++)
            {
                IXUIListItem item = m_CurrentList.GetItemByIndex(i);
                IXUIGroup monster = item.GetUIObject("Group_Monster") as IXUIGroup;
                if (monster != null)
                {
                    monster.gameObject.SetActive(false);
                }

                IXUIButton button = item.GetUIObject("Button_1") as IXUIButton;
                if (button != null)
                {
                    button.RegisterClickEventHandler(OnClickButtonPass);
                }

                IXUISprite sprite1 = item.GetUIObject("Sprite1") as IXUISprite;
                IXUISprite sprite2 = item.GetUIObject("Sprite2") as IXUISprite;
                IXUIGroup shanguang = item.GetUIObject("boss_shanguang") as IXUIGroup;
                if (shanguang != null)
                {
                    // 下一关缺省亮一下
                    shanguang.gameObject.SetActive(i == m_iCurrentIndex + 1);
                }
                // Only the next node's box keeps its idle animation running; every other box
                // animation is switched off.
                if (sprite2 != null && sprite2.gameObject.animation != null)
                {
                    sprite2.gameObject.animation.enabled = (i == m_iCurrentIndex + 1);
                }
                IXUIGroup smokemask = item.GetUIObject("smokemask") as IXUIGroup;
                if (smokemask != null)
                {
                    smokemask.gameObject.SetActive(false);
                }

                // Fight nodes get "Skull" once the server's current ID has reached their stage,
                // and "userA" before that. Box sprites come from the logic layer with an opened
                // flag.
                switch (i)
                {
                    case 0:
                        {
                            break;
                        }
                    case 1:
                        {
                            if (sprite1 != null)
                            {
                                sprite1.gameObject.SetActive(true);
                                if (CurEchoChromeID < EchochromeID1)
                                {
                                    sprite1.SetSprite("userA");
                                }
                                else
                                {
                                    sprite1.SetSprite("Skull");
                                }
                            }
                            
                            item.DataType = EchochromeID1;
                            item.Data = new NodeData(false, false);
                            break;
                        }
                    case 2:
                        {
                            if (sprite2 != null)
                            {
                                sprite2.SetSprite(Logic.Echochrome.Instance.GetEchochromeSprite(EchochromeID1, bList2Reward));
                            }
                            // With the box already claimed this stops its animation; an unclaimed
                            // box keeps whatever state the highlight step above gave it.
                            SetSprite2AnimationState(sprite2, bList2Reward);
                            item.DataType = EchochromeID1;
                            item.Data = new NodeData(true, false);
                            break;
                        }
                    case 3:
                        {
                            if (sprite1 != null)
                            {
                                sprite1.gameObject.SetActive(true);
                                if (CurEchoChromeID < EchochromeID2)
                                {
                                    sprite1.SetSprite("userA");
                                }
                                else
                                {
                                    sprite1.SetSprite("Skull");
                                }
                            }
                            
                            item.DataType = EchochromeID2;
                            item.Data = new NodeData(false, false);
                            break;
                        }
                    case 4:
                        {
                            if (sprite2 != null)
                            {
                                // A second box that holds a monster and was already handled keeps
                                // the "Box05B" sprite instead of the usual one.
                                if (bList1Monster && bList1Reward)
                                {
                                    sprite2.SetSprite("Box05B");
                                }
                                else
                                {
                                    sprite2.SetSprite(Logic.Echochrome.Instance.GetEchochromeSprite(EchochromeID2, bList1Reward));
                                }
                                SetSprite2AnimationState(sprite2, bList1Reward);
                            }
                            // The reveal is deferred to Update so it only plays once the map
                            // loading screen is gone.
                            if (bList1Monster && !bList1Reward)
                            {
                                // 打开BOSS奖励宝箱待开启状态
                                m_bNeedPlayBossEffect = true;
                                m_BossItem = item;
                            }
                            else if (!bList1Reward && Logic.Echochrome.Instance.m_bPrevBoss && !bList1Monster) // NTF消息在PKG之后到，需要播放上次宝箱打开状态表现
                            {
                                // The previous stage was a boss, but this box no longer holds a
                                // monster. The box is drawn with the boss showing, and Update then
                                // plays it vanishing.
                                IXUIPicture fx = item.GetUIObject("Text_Icon") as IXUIPicture;
                                if (sprite2 != null)
                                {
                                    sprite2.SetSprite("Box05A");
                                }
                                if (monster != null)
                                {
                                    monster.gameObject.SetActive(true);
                                }
                                DataEchochromereward reward = Logic.Echochrome.Instance.GetEchochromeAward(EchochromeID2);
                                if (fx != null && reward != null)
                                {
                                    fx.SetTexture(reward.BossPicture);
                                }

                                //播放宝箱打开
                                m_fPlayBossDisappearEffect = Time.time;
                                m_BossItem = item;
                            }

                            item.DataType = EchochromeID2;
                            item.Data = new NodeData(true, bList1Monster);
                            break;
                        }
                    case 5:
                        {
                            IXUIGroup door = item.GetUIObject("Group_Door") as IXUIGroup;
                            if (door != null)
                            {
                                // Effect id is kept so CloseDlg or the page switch can stop the
                                // looping door effect.
                                m_iDoorEffectId = EffectManager.Instance.PlayUIEffect(12011, door.gameObject.transform.position);
                            }
                            break;
                        }
                    default:
                        break;
                }
            }

            // Nodes on the hidden list only get click handlers here; their content is filled by
            // ShowNextPage after the page switch.
            for (int i = 0; i < m_List2.Count; i++)
            {
                IXUIListItem item = m_List2.GetItemByIndex(i);
                IXUIButton button = item.GetUIObject("Button_1") as IXUIButton;
                if (button != null)
                {
                    button.RegisterClickEventHandler(OnClickButtonPass);
                }
            }

            m_CurrentList.gameObject.SetActive(true);
            m_List2.gameObject.SetActive(false);

            // Clip lengths set the timing of the page switch in Update. If a clip is missing, its
            // length keeps the previous value, which starts at 0.
            AnimationState born = (uiBehaviour.m_Player_Animation.gameObject.animation)["icon_born"];
            AnimationState disappear = (uiBehaviour.m_Player_Animation.gameObject.animation)["icon_disappear"];
            if (born != null)
            {
                m_fBornTime = born.clip.length;
            }
            if (disappear != null)
            {
                m_fDisappearTime = disappear.clip.length;
            }

            // These one-shot flags from the logic layer are consumed here. The heart panel shows
            // only when the last attempt failed.
            Logic.Echochrome.Instance.m_bPrevBoss = false;
            uiBehaviour.m_Group_Heart.gameObject.SetActive(Logic.Echochrome.Instance.m_bPrevFailed);
            Logic.Echochrome.Instance.m_bPrevFailed = false;
        }

        /// <summary>
        /// Only ever disables the animation. Passing false leaves it unchanged and never turns it
        /// back on.
        /// </summary>
        public void SetSprite2AnimationState(IXUISprite sprite, bool bOpened)
        {
            if (bOpened && sprite != null && sprite.gameObject.animation != null)
            {
                sprite.gameObject.animation.enabled = false;
            }
        }

        /// <summary>
        /// Snaps the marker onto a node of the visible list with no animation, then restores the
        /// saved z so only x and y follow the node.
        /// </summary>
        public void SetCurrentPos(int index)
        {
            m_iCurrentIndex = index;
            uiBehaviour.m_Group_Player.gameObject.transform.position = GetHeaderPos(index);
            uiBehaviour.m_Group_Player.gameObject.transform.localPosition = new Vector3(uiBehaviour.m_Group_Player.gameObject.transform.localPosition.x,
                uiBehaviour.m_Group_Player.gameObject.transform.localPosition.y, m_fPlayerPosZ);
        }

        /// <summary>
        /// A node's anchor is its "Group_Monster" child, which is also where the boss portrait
        /// appears.
        /// </summary>
        public Vector3 GetHeaderPos(int index)
        {
            IXUIListItem item = m_CurrentList.GetItemByIndex(index);
            IXUIGroup parent = item.GetUIObject("Group_Monster") as IXUIGroup;
            return parent.gameObject.transform.position;
        }

        /// <summary>
        /// Overload for a list that is not the visible one, used to place the marker on the
        /// incoming page before the lists are swapped.
        /// </summary>
        public Vector3 GetHeaderPos(IXUIList list, int index)
        {
            IXUIListItem item = list.GetItemByIndex(index);
            IXUIGroup parent = item.GetUIObject("Group_Monster") as IXUIGroup;
            return parent.gameObject.transform.position;
        }

        // 起始时间
        float m_fStartMoveTime = 0;
        public float m_fListStartMoveTime = 0; // 动态列表切换起始时间
        public bool m_bEchochromeOpened = false;

        /// <summary>
        /// Each block is keyed on its own timestamp or flag, so several can run in the same frame.
        /// Zero means the block is idle.
        /// </summary>
        public override void Update()
        {
            if (m_fStartMoveTime != 0f)
            {
                // Elapsed seconds are used directly as the lerp factor, so a walk always lasts one
                // second: after 0.25s the marker is a quarter of the way there.
                if (Time.time - m_fStartMoveTime <= 1f)
                {
                    uiBehaviour.m_Group_Player.gameObject.transform.position = Vector3.Lerp(m_SourcePos, m_DestPos, Time.time - m_fStartMoveTime);
                    uiBehaviour.m_Group_Player.gameObject.transform.localPosition = new Vector3(uiBehaviour.m_Group_Player.gameObject.transform.localPosition.x,
                uiBehaviour.m_Group_Player.gameObject.transform.localPosition.y, m_fPlayerPosZ);
                }
                else
                {
                    // On arrival the run loop is stopped and the destination becomes the current
                    // node. Clearing the timer ends this branch for later frames.
                    uiBehaviour.m_Player_Animation.gameObject.animation.Stop();
                    m_iCurrentIndex = m_iDestIndex;
                    m_fStartMoveTime = 0;

                    // Reaching the door tells the server about the map change. On the last page
                    // the finish screen opens instead of a page switch.
                    if (m_iDestIndex == 5) // 下一页入口
                    {
                        Logic.Echochrome.Instance.SendMsgNtfEchochromeChangeMap();
                        if (m_iCurrentPage == m_iTotalPage)
                        {
                            // 最后一页，需要播放结算界面
                            DlgEchochromeResult.singleton.ShowFinish();
                            return;
                        }

                        // Starts the page switch: the loading overlay goes up and the marker plays
                        // its disappear clip. The next block then takes over.
                        m_fListStartMoveTime = Time.time;
                        m_bNeedPlayBorn = true;
                        if (m_iDoorEffectId != -1)
                        {
                            EffectManager.Instance.StopEffect(m_iDoorEffectId);
                            m_iDoorEffectId = -1;
                        }
                        uiBehaviour.m_Group_Loading.gameObject.SetActive(true);
                        uiBehaviour.m_Player_Animation.gameObject.animation.wrapMode = WrapMode.Once;
                        uiBehaviour.m_Player_Animation.gameObject.animation.Play("icon_disappear");
                        return;
                    }
                    else
                    {
                        // Arrival dispatch. A fight node sends a match request and starts the
                        // retry timer. A monster box starts a monster fight. A plain box sends a
                        // reward request with its own retry timer. Each one locks MoveTo until a
                        // response unlocks it.
                        IXUIListItem item = m_CurrentList.GetItemByIndex(m_iCurrentIndex);
                        NodeData data = item.Data as NodeData;
                        if (data != null)
                        {
                            if (!data.m_bAward)
                            {
                                Logic.Echochrome.Instance.SendMsgReqEchochromeMatch(item.DataType);
                                m_bCanMoveNextStep = false;
                                m_fClickMatchTime = Time.time;
                                m_iEchochromeID = item.DataType;
                            }
                            else if (data.m_bMonster)
                            {
                                Logic.Echochrome.Instance.FightMonster(item.DataType);
                                m_bCanMoveNextStep = false;
                            }
                            else
                            {
                                Logic.Echochrome.Instance.SendMsgReqEchochromeReward(item.DataType);
                                m_bCanMoveNextStep = false;
                                m_fClickRewardTime = Time.time;
                                m_iEchochromeID = item.DataType;
                            }
                        }
                    }
                }
            }

            if (m_fListStartMoveTime != 0f)
            {
                // Page switch timeline: for m_fDisappearTime seconds the marker fades out; then,
                // once, it jumps to node 0 of the incoming list and plays born. The whole switch
                // ends at the sum of both clip lengths.
                if (Time.time - m_fListStartMoveTime <= m_fBornTime + m_fDisappearTime)
                {
                    if (Time.time - m_fListStartMoveTime >= m_fDisappearTime && m_bNeedPlayBorn)
                    {
                        m_bNeedPlayBorn = false;
                        // m_List2 still refers to the incoming page here; the references are
                        // swapped only when the switch ends.
                        uiBehaviour.m_Group_Player.gameObject.transform.position = GetHeaderPos(m_List2, 0);
                        uiBehaviour.m_Group_Player.gameObject.transform.localPosition = new Vector3(uiBehaviour.m_Group_Player.gameObject.transform.localPosition.x,
                uiBehaviour.m_Group_Player.gameObject.transform.localPosition.y, m_fPlayerPosZ);
                        uiBehaviour.m_Player_Animation.gameObject.animation.wrapMode = WrapMode.Once;
                        uiBehaviour.m_Player_Animation.gameObject.animation.Play("icon_born");
                        m_CurrentList.gameObject.SetActive(false);
                        m_List2.gameObject.SetActive(true);
                    }
                }
                else
                {
                    m_fListStartMoveTime = 0;
                    uiBehaviour.m_Group_Loading.gameObject.SetActive(false);

                    // Swapping makes the incoming page current and the old page spare.
                    // ShowNextPage then fills the new current list with the next two stages.
                    IXUIList tmpList = m_CurrentList;
                    m_CurrentList = m_List2;
                    m_List2 = tmpList;

                    SetCurrentPos(0);
                    m_CurrentList.gameObject.SetActive(true);
                    m_List2.gameObject.SetActive(false);

                    ShowNextPage();
                }
            }

            // Rewards queued by the logic layer wait until map loading is hidden, then show once
            // and the queue is cleared. Passing false leaves box sprites and movement as they are.
            if (!DlgMapLoading.singleton.GetVisible&&Logic.Echochrome.Instance.m_ItemIDList.Count != 0)
            {
                ShowReward(Logic.Echochrome.Instance.m_ItemIDList, Logic.Echochrome.Instance.m_ItemCountList,false);
                Logic.Echochrome.Instance.m_ItemIDList.Clear();
                Logic.Echochrome.Instance.m_ItemCountList.Clear();
            }

            // Starts the boss box reveal queued by OnShow once loading has finished.
            if (m_bNeedPlayBossEffect&&!DlgMapLoading.singleton.GetVisible)
            {
                m_fPlayBossEffect = Time.time;
                m_bNeedPlayBossEffect = false;
                m_bNeedPlaySmoke = true;
                PlayBossWarningEffect();
            }

            // Reveal timeline: the warning effect plays from 0s; at 1.5s it stops and the box
            // switches to show the boss with smoke; at 2s the timer clears and MoveTo accepts
            // input again.
            if (m_fPlayBossEffect != 0f) // BOSS宝箱闪光效果
            {
                if (Time.time - m_fPlayBossEffect >= 2f)
                {
                    m_fPlayBossEffect = 0f;
                }
                else if (Time.time - m_fPlayBossEffect >= 1.5f && m_bNeedPlaySmoke)
                {
                    // Cleared first so the reveal runs only once, between 1.5s and 2s.
                    m_bNeedPlaySmoke = false;

                    StopBossWarningEffect();

                    if (m_BossItem != null)
                    {
                        IXUIGroup smokemask = m_BossItem.GetUIObject("smokemask") as IXUIGroup;
                        IXUIPicture fx = m_BossItem.GetUIObject("Text_Icon") as IXUIPicture;
                        IXUIGroup monster = m_BossItem.GetUIObject("Group_Monster") as IXUIGroup;
                        IXUISprite heMeng = m_BossItem.GetUIObject("Sprite2") as IXUISprite;
                        if (heMeng != null)
                        {
                            heMeng.SetSprite("Box05A");
                        }
                        if (monster != null)
                        {
                            monster.gameObject.SetActive(true);
                        }
                        DataEchochromereward reward = Logic.Echochrome.Instance.GetEchochromeAward(m_BossItem.DataType);
                        if (fx != null && reward != null)
                        {
                            fx.SetTexture(reward.BossPicture);
                        }
                        if (smokemask != null)
                        {
                            smokemask.gameObject.SetActive(true);
                        }

                    }
                    // Whether or not a boss item was recorded, the notice is always shown once at
                    // the 1.5s mark.
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Echochrome_BoxAppearBoss"));
                }
            }

            if (m_fPlayBossDisappearEffect != 0)
            {
                // While map loading is shown the start time keeps moving forward, so the 1s
                // countdown only begins after loading ends.
                if (DlgMapLoading.singleton.GetVisible)
                {
                    m_fPlayBossDisappearEffect = Time.time;
                }
                else if (Time.time - m_fPlayBossDisappearEffect >= 1.5f)
                {
                    m_fPlayBossDisappearEffect = 0f;
                }
                else if (Time.time - m_fPlayBossDisappearEffect >= 1f && m_BossItem != null)
                {
                    // At 1s the boss portrait is hidden under smoke and the box returns to its
                    // unopened sprite. Clearing m_BossItem makes this step run only once; the
                    // timer clears at 1.5s.
                    IXUIGroup smokemask = m_BossItem.GetUIObject("smokemask") as IXUIGroup;
                    if (smokemask != null)
                    {
                        smokemask.gameObject.SetActive(true);
                    }
                    IXUIGroup monster = m_BossItem.GetUIObject("Group_Monster") as IXUIGroup;
                    if (monster != null)
                    {
                        monster.gameObject.SetActive(false);
                    }
                    IXUISprite heMeng = m_BossItem.GetUIObject("Sprite2") as IXUISprite;
                    if (heMeng != null)
                    {
                        heMeng.SetSprite(Logic.Echochrome.Instance.GetEchochromeSprite(m_BossItem.DataType,false));
                    }
                    m_BossItem = null;

                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Echochrome_BossBoxDisappear"));
                }   
            }

            // 实际上服务器应该会多次Ntf消息，这部分是特意给启动失败的情况发的，客户端让4秒钟发一次，实验证明所需进入时间应该不会超过4秒
            if (m_fClickMatchTime != 0 && Time.time - m_fClickMatchTime > 4f)
            {
                // Runs the reconnect check before each resend. The timestamp is moved forward, so
                // resends keep coming every four seconds until the match timer is set back to
                // zero.
                Function.CheckIfNeedReconnect_1();
                Logic.Echochrome.Instance.SendMsgReqEchochromeMatch(m_iEchochromeID);
                m_fClickMatchTime = Time.time;
            }
            // Same four-second resend for reward requests. ShowReward with bOpenBox set stops it
            // by zeroing the timer.
            if (m_fClickRewardTime != 0 && Time.time - m_fClickRewardTime > 4f)
            {
                Function.CheckIfNeedReconnect_1();
                Logic.Echochrome.Instance.SendMsgReqEchochromeReward(m_iEchochromeID);
                m_fClickRewardTime = Time.time;
            }
        }

        // 播放动画并使头像移动
        public void Move(int index1, int index2)
        {
            // Starts the same one-second walk that Update animates, but between two node anchors.
            // The marker first snaps onto the first node.
            m_fStartMoveTime = Time.time;
            m_SourcePos = GetHeaderPos(index1);
            m_DestPos = GetHeaderPos(index2);
            uiBehaviour.m_Group_Player.gameObject.transform.position = m_SourcePos;
            uiBehaviour.m_Group_Player.gameObject.transform.localPosition = new Vector3(uiBehaviour.m_Group_Player.gameObject.transform.localPosition.x,
                uiBehaviour.m_Group_Player.gameObject.transform.localPosition.y, m_fPlayerPosZ);
        }

        // 起始时间
        public float m_fClickMatchTime = 0;
        public float m_fClickRewardTime = 0;
        int m_iEchochromeID = 0;
        // 滚动表移动到某一位置
        public void MoveTo(int index)
        {
            // A walk starts only when no reveal, hide, walk or page switch is running, no server
            // response is pending, and the target is exactly the next node. Clicking the current
            // node or skipping ahead does nothing.
            if (m_fPlayBossEffect != 0f)
            {
                return;
            }

            if (m_fPlayBossDisappearEffect != 0f)
            {
                return;
            }

            if (!m_bCanMoveNextStep)
            {
                return;
            }

            if (m_fStartMoveTime != 0)
            {
                return;
            }

            if (m_fListStartMoveTime != 0)
            {
                return;
            }

            if (index != m_iCurrentIndex + 1)
            {
                return;
            }

            IXUIListItem item = m_CurrentList.GetItemByIndex(index);
            if (item != null)
            {
                NodeData data = item.Data as NodeData;
                // Out of tries blocks fight nodes and monster boxes. Plain reward boxes, and nodes
                // without NodeData, can still be reached.
                if (data != null&&!data.m_bAward && Logic.Echochrome.Instance.m_EchoChromeInfo.m_dwLeftCount == 0)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Echochrome_Error_NoChallengeCount"));
                    return;
                }
                if (data != null&&data.m_bAward && data.m_bMonster && Logic.Echochrome.Instance.m_EchoChromeInfo.m_dwLeftCount == 0)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Echochrome_Error_NoChallengeCount"));
                    return;
                }
            }

            // Unlike Move, the walk starts from wherever the marker is now drawn, not from a node
            // anchor.
            m_fStartMoveTime = Time.time;
            m_SourcePos = uiBehaviour.m_Group_Player.gameObject.transform.position;
            m_DestPos = GetHeaderPos(index);
            uiBehaviour.m_Group_Player.gameObject.transform.position = m_SourcePos;
            uiBehaviour.m_Group_Player.gameObject.transform.localPosition = new Vector3(uiBehaviour.m_Group_Player.gameObject.transform.localPosition.x,
                uiBehaviour.m_Group_Player.gameObject.transform.localPosition.y, m_fPlayerPosZ);
            // Update reads this on arrival to set the current node and pick the action to take.
            m_iDestIndex = index;

            // The run clip loops for the whole walk; Update stops it on arrival.
            uiBehaviour.m_Player_Animation.gameObject.animation.wrapMode = WrapMode.Loop;
            uiBehaviour.m_Player_Animation.gameObject.animation.Play("icon_run");
        }

        public IXUIList m_CurrentList;
        public IXUIList m_List2;
        Vector3 m_SourcePos;
        Vector3 m_DestPos;
        int m_iDestIndex; // 滑动到的位置
        int m_iCurrentIndex; // 当前位置
        // 记录两页列表封面编号
        int m_EchochromeID1 = 1;
        int m_EchochromeID2 = 2;
        /// <summary>
        /// The clicked button's parent list item supplies the target index; MoveTo decides whether
        /// the walk actually happens.
        /// </summary>
        public bool OnClickButtonPass(IXUIButton iXUIButton)
        {
            IXUIListItem ListItem = iXUIButton.parent as IXUIListItem;
            if (ListItem == null)
            {
                return true;
            }
            
            MoveTo(ListItem.Index);
            return true;
        }

        bool m_bNeedPlayBossEffect = false;
        float m_fPlayBossEffect = 0f;
        IXUIListItem m_BossItem = null;

        bool m_bNeedPlaySmoke = false;
        float m_fPlayBossDisappearEffect = 0f;

        /// <summary>
        /// Does nothing unless the dialog is prepared and visible. itemCountList is indexed in step
        /// with itemIDList, so it must be at least as long.
        /// </summary>
        public void ShowReward(List<uint> itemIDList, List<uint> itemCountList, bool bOpenBox)
        {
            if (Prepared && IsVisible())
            {
                string strText = string.Empty;
                // One line per item, joined with newlines. An unknown item ID still gets a line,
                // with an empty name.
                for (int i = 0; i < itemIDList.Count; i++)
                {
                    string strName = string.Empty;
                    Item item = ItemManager.Instance.GetItem(itemIDList[i]);
                    if (item != null)
                        strName = item.Base.ItemName;
                    if (!string.IsNullOrEmpty(strText))
                    {
                        strText += '\n';
                    }
                    strText += string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), strName, itemCountList[i]);
                    
                }
                uiBehaviour.m_Label_TowerAwardInfo.SetText(strText);

                // Background height comes from the world boss award helper, based on the number of
                // lines.
                uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale = new Vector3(uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.x,
                    Logic.WorldBossManager.GetAwardSpriteYScale(itemIDList.Count), uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.z);

                uiBehaviour.m_Group_Award.gameObject.SetActive(true);

                // When the reward came from opening a box, the current node's box is marked open
                // and loses its highlight. The highlight moves to the next node, movement is
                // unlocked and the reward resend stops.
                if (bOpenBox)
                {
                    IXUIListItem item = m_CurrentList.GetItemByIndex(m_iCurrentIndex);
                    if (item != null)
                    {
                        IXUISprite sp = item.GetUIObject("Sprite2") as IXUISprite;
                        if (sp != null)
                        {
                            sp.SetSprite(Logic.Echochrome.Instance.GetEchochromeSprite(item.DataType, true));
                        }
                        SetSprite2AnimationState(sp, true);
                        IXUIGroup joy = item.GetUIObject("boss_shanguang") as IXUIGroup;
                        if (joy != null)
                        {
                            joy.gameObject.SetActive(false);
                        }
                    }
                    item = m_CurrentList.GetItemByIndex(m_iCurrentIndex + 1);
                    if (item != null)
                    {
                        IXUIGroup joy = item.GetUIObject("boss_shanguang") as IXUIGroup;
                        if (joy != null)
                        {
                            joy.gameObject.SetActive(true);
                        }
                    }
                    m_bCanMoveNextStep = true;
                    m_fClickRewardTime = 0;
                }
            }
        }

        /// <summary>
        /// Any press while the dialog is up hides the reward panel and the heart panel.
        /// </summary>
        public void ProcessMousePress()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Group_Award.gameObject.SetActive(false);
                uiBehaviour.m_Group_Heart.gameObject.SetActive(false);
            }
        }

        bool m_bCanMoveNextStep = true;
        // 需要播放引导动画
        bool m_bNeedPlayBorn = false;
        float m_fDisappearTime = 0f;
        float m_fBornTime = 0f;
        /// <summary>
        /// Called only after the page switch has swapped lists. It fills the new current list with
        /// the next two stages, all unbeaten and unclaimed.
        /// </summary>
        public void ShowNextPage()
        {
            // Example: stages 3 and 4 become 5 and 6, and the page becomes 3.
            m_EchochromeID1 += 2;
            m_EchochromeID2 += 2;

            for (int i = 0; i < m_CurrentList.Count; i++)
            {
                IXUIListItem item = m_CurrentList.GetItemByIndex(i);
                IXUIGroup monster = item.GetUIObject("Group_Monster") as IXUIGroup;
                if (monster != null)
                {
                    monster.gameObject.SetActive(false);
                }
                IXUIButton button = item.GetUIObject("Button_1") as IXUIButton;
                if (button != null)
                {
                    button.RegisterClickEventHandler(OnClickButtonPass);
                }
                IXUISprite sprite1 = item.GetUIObject("Sprite1") as IXUISprite;
                IXUISprite sprite2 = item.GetUIObject("Sprite2") as IXUISprite;
                IXUIGroup shanguang = item.GetUIObject("boss_shanguang") as IXUIGroup;
                if (shanguang != null)
                {
                    shanguang.gameObject.SetActive(i == 1); // 下一页第一项亮
                }

                // Same node layout as OnShow. The fights always show "userA", the boxes use the
                // unopened sprite with their animation switched off, and no monster box is
                // possible on a fresh page.
                switch (i)
                {
                    case 0:
                        {
                            break;
                        }
                    case 1: 
                        {
                            if (sprite1 != null)
                            {
                                sprite1.gameObject.SetActive(true);
                                sprite1.SetSprite("userA");
                            }
                            item.DataType = m_EchochromeID1;
                            item.Data = new NodeData(false, false);
                            break;
                        }
                    case 2:
                        {
                            if (sprite2 != null)
                            {
                                sprite2.gameObject.SetActive(true);
                                sprite2.SetSprite(Logic.Echochrome.Instance.GetEchochromeSprite(m_EchochromeID1,false));
                                // Because true is passed, every box animation on the new page is
                                // stopped, including the highlighted one.
                                SetSprite2AnimationState(sprite2, true);
                            }                           
                            item.DataType = m_EchochromeID1;
                            item.Data = new NodeData(true, false);
                            break;
                        }
                    case 3:
                        {
                            if (sprite1 != null)
                            {
                                sprite1.gameObject.SetActive(true);
                                sprite1.SetSprite("userA");
                            }
                            item.DataType = m_EchochromeID2;
                            item.Data = new NodeData(false, false);
                            break;
                        }
                    case 4:
                        {
                            if (sprite2 != null)
                            {
                                sprite2.gameObject.SetActive(true);
                                sprite2.SetSprite(Logic.Echochrome.Instance.GetEchochromeSprite(m_EchochromeID2,false));
                                SetSprite2AnimationState(sprite2, true);
                            }                            
                            item.DataType = m_EchochromeID2;
                            item.Data = new NodeData(true, false);
                            break;
                        }
                    case 5:
                        {
                            IXUIGroup door = item.GetUIObject("Group_Door") as IXUIGroup;
                            if (door != null)
                            {
                                // The door effect id is replaced here; the previous one was
                                // already stopped when the switch began.
                                m_iDoorEffectId = EffectManager.Instance.PlayUIEffect(12011, door.gameObject.transform.position);
                            }
                            break;
                        }
                    default:
                        break;
                }
            }

            m_iCurrentPage = m_EchochromeID2 / 2;
            uiBehaviour.m_Label_Floor.SetText(string.Format(LocalString.Instance.Get("Echochrome_CurrentPageInfo"), m_iCurrentPage, m_iTotalPage));
        }

        public void PlayBossWarningEffect()
        {
            Transform effectTransform = uiBehaviour.m_Group_Boss.gameObject.transform.FindChild("warning");
            if (effectTransform != null)
            {
                // The id is kept so StopBossWarningEffect, called by the reveal timeline and by
                // CloseDlg, can end the effect. If the "warning" child is missing, nothing plays
                // and the id stays -1.
                m_BossWarningEffectId = EffectManager.Instance.PlayUIEffect(12010, effectTransform.position + new Vector3(0f,0f,-100f));
            }
        }

        /// <summary>
        /// Safe to call repeatedly: -1 marks that no warning effect is running.
        /// </summary>
        public void StopBossWarningEffect()
        {
            if (m_BossWarningEffectId != -1)
            {
                EffectManager.Instance.StopEffect(m_BossWarningEffectId);
                m_BossWarningEffectId = -1;
            }
        }

        private int m_iDoorEffectId = -1;

        int m_iCurrentPage = 0; // 封面页数
        int m_iTotalPage = 0; // 回廊最多分为几页

        /// <summary>
        /// Example: a fight started from node 3 and then cancelled puts the marker back on node 2
        /// and unlocks movement. At node 0 nothing changes.
        /// </summary>
        public void CancelFight()
        {
            if (IsVisible() && Prepared)
            {
                if (m_iCurrentIndex > 0)
                {
                    // 退回上一关
                    SetCurrentPos(m_iCurrentIndex - 1);
                    m_bCanMoveNextStep = true;
                }
            }
        }

        EchoChromeProperty m_EchoProperty = null;
        float m_fPlayerPosZ = 0f;
        /// <summary>
        /// Stores the opponent's data for the challenge button and fills both sides of the versus
        /// panel: the local player from PlayerRole, the opponent from the property.
        /// </summary>
        public void ShowEchochromeVs(EchoChromeProperty property)
        {
            if (IsVisible() && Prepared)
            {
                m_EchoProperty = property;
                uiBehaviour.m_DlgArenaVs.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name.SetText(PlayerRole.Instance.Name);
                uiBehaviour.m_Label_Power.SetText(PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower).ToString());
                uiBehaviour.m_Text_Head.SetTexture(Define.PlayerHead[PlayerRole.Instance.Profession]);

                string strNameTemp = string.Empty;
                // The opponent's name arrives as octets and is turned into a string before
                // display.
                Define.GetStringFromOctets(m_EchoProperty.m_strRoleName, ref strNameTemp);
                uiBehaviour.m_Label_Name1.SetText(strNameTemp);
                uiBehaviour.m_Text_Head1.SetTexture(Define.PlayerHead[m_EchoProperty.m_oFightProperty.m_btProfession]);
                uiBehaviour.m_Label_Power1.SetText(m_EchoProperty.m_oFightProperty.m_dwFightPower.ToString());
            }
        }

        /// <summary>
        /// Fights the copy last passed to ShowEchochromeVs; if none was stored, only the panel is
        /// hidden.
        /// </summary>
        public bool OnClickButtonChallenge(IXUIButton iXUIButton)
        {
            if (m_EchoProperty != null)
            {
                Logic.Echochrome.Instance.FightPlayerMirror(m_EchoProperty);
            }
            uiBehaviour.m_DlgArenaVs.gameObject.SetActive(false);
            return true;
        }

        /// <summary>
        /// Tells the logic layer the duel is declined and hides the versus panel.
        /// </summary>
        public bool OnClickButtonCancel(IXUIButton iXUIButton)
        {
            Logic.Echochrome.Instance.CancelFightPlayerMirror();
            uiBehaviour.m_DlgArenaVs.gameObject.SetActive(false);
            return true;
        }
    }
}
