/*
 * Lists the player's time-limited costumes first and the profession-filtered VIP costumes after
 * them, in one index space, so a single selected index can name either kind. Five list item
 * controls are recycled while the list is dragged. A slot-to-item map and the index in the top
 * slot decide what each control shows. Selecting an entry swaps the preview model's armour and
 * effect and shows bonuses and combat power. The model loads asynchronously, so effects wait in a
 * field until Update sees the model object. The change button sends the last selected costume ID
 * to the server.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Game.UI.UICommon;
using Game.Data;
using client.protocol;

namespace Game.UI
{
    public class DlgDress : DlgBase<DlgDress, DlgDressBehaviour>
    {
        /// <summary>
        /// Y rotation of the preview model in degrees. Dragging changes it, and RefreshModel puts
        /// it back to -180.
        /// </summary>
        private float m_fRotation = -180f;
        /// <summary>
        /// Combat power of the best unlocked costume, set by RefreshTopAttribute. A value of 0
        /// means no costume above level 1 counts, and the power label is then blanked when an
        /// unlocked costume is selected.
        /// </summary>
        private int m_TopFightPower = 0;

        /// <summary>
        /// These six strings hold the best unlocked costume's bonuses, one per attribute, and are
        /// empty when that attribute is zero. The attribute labels show them unless a VIP-locked
        /// costume is selected.
        /// </summary>
        private string m_TopAttributeString_Attack = string.Empty;
        private string m_TopAttributeString_Defense = string.Empty;
        private string m_TopAttributeString_MaxHP = string.Empty;
        private string m_TopAttributeString_Destroy = string.Empty;
        private string m_TopAttributeString_Hit = string.Empty;
        private string m_TopAttributeString_Dodge = string.Empty;

        /// <summary>
        /// Preview model created in SetVisible and null while the dialog is hidden. Its Object can
        /// still be null while loading, which is why every user of it checks both.
        /// </summary>
        private Character m_character = null;
        /// <summary>
        /// Selected position in the combined list. Below m_PlayerRoleDress.Count it indexes the
        /// time-limited costumes; at or above that count it indexes the VIP list at (index -
        /// count). A value of -1 means nothing is selected.
        /// </summary>
        private int m_CurrentSelectIdx = -1;
        /// <summary>
        /// Costume ID that the change button sends. Only OnDressSelected sets it, so after Reset it
        /// stays 0 until the player picks an entry.
        /// </summary>
        private int m_CurrentSelectDressID = 0;

        /// <summary>
        /// Effect waiting for Update to start it once the model exists. A value of 0 means nothing
        /// is pending.
        /// </summary>
        private int m_RefreshDressEffectID = 0;
        /// <summary>
        /// Handle returned by EffectManager for the effect now playing, or -1 when none is playing.
        /// PlayDressEffect starts a new effect only while this is -1.
        /// </summary>
        private int m_CurrentDressEffectID = -1;

        /// <summary>
        /// Time.time of the last countdown refresh in Update. Reset sets it to 0, so the next
        /// Update refreshes at once provided Time.time is already above 60.
        /// </summary>
        private float m_LastUpdateTime = 0;

        /// <summary>
        /// VIP costumes for the player's profession, rebuilt in Reset. In the combined index they
        /// follow the time-limited costumes.
        /// </summary>
        private List<DataDress> m_AllVipDress = new List<DataDress>();

        /// <summary>
        /// Screen positions of the six attribute labels, captured in Init. Visible labels are
        /// packed into these slots in order, so no gaps show between them.
        /// </summary>
        private Vector2[] m_DressAttributePos = new Vector2[6] { Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero };

        /// <summary>
        /// Number of recycled list item controls. SHOW_DRESSLIST_NUM caps how far the list scrolls
        /// and how many controls move in one frame.
        /// </summary>
        private static int MAX_DRESSLIST_NUM = 5;
        private static int SHOW_DRESSLIST_NUM = 3;
        /// <summary>
        /// Maps each visual slot, from top to bottom, to the index of the list item control shown
        /// there. Scrolling rotates it; for example, one step forward turns {0,1,2,3,4} into
        /// {1,2,3,4,0}.
        /// </summary>
        private int[] m_DressListItemIdx = new int[] { 0,1,2,3,4};
        /// <summary>
        /// World Y of each control at Init. These values put the controls back into their starting
        /// rows when the list is rebuilt.
        /// </summary>
        private float[] m_DressListItemInitPosY = new float[MAX_DRESSLIST_NUM];
        /// <summary>
        /// World distance between two rows: the top row's Y minus the second row's Y.
        /// </summary>
        private float oneRowHeight = 0.0f;
        /// <summary>
        /// The top row's Y at Init. The list scrolls one row when the top control moves below this
        /// height, or above it by more than oneRowHeight.
        /// </summary>
        private float topPivotY = 0.0f;
        /// <summary>
        /// Combined index of the costume in the top slot. Slot i shows the costume at TopPosIndex +
        /// i.
        /// </summary>
        private int TopPosIndex = 0;

        /// <summary>
        /// 界面资源文件名，对应的资源文件，例如用于描述界面内的所有UI信息的资源文件
        /// </summary>
        public override string fileName
        {
            get
            {
                return "DlgDress.UI";
            }
        }

        /// <summary>
        /// UI初始化
        /// 进入游戏后只调用一次
        /// </summary>
        public override void Init()
        {
            // The six label positions are captured before any relayout moves the labels, so they
            // can serve as fixed layout slots.
            m_DressAttributePos[0] = new Vector2(uiBehaviour.m_Label_Attribute01.gameObject.transform.position.x, uiBehaviour.m_Label_Attribute01.gameObject.transform.position.y);
            m_DressAttributePos[1] = new Vector2(uiBehaviour.m_Label_Attribute02.gameObject.transform.position.x, uiBehaviour.m_Label_Attribute02.gameObject.transform.position.y);
            m_DressAttributePos[2] = new Vector2(uiBehaviour.m_Label_Attribute03.gameObject.transform.position.x, uiBehaviour.m_Label_Attribute03.gameObject.transform.position.y);
            m_DressAttributePos[3] = new Vector2(uiBehaviour.m_Label_Attribute04.gameObject.transform.position.x, uiBehaviour.m_Label_Attribute04.gameObject.transform.position.y);
            m_DressAttributePos[4] = new Vector2(uiBehaviour.m_Label_Attribute05.gameObject.transform.position.x, uiBehaviour.m_Label_Attribute05.gameObject.transform.position.y);
            m_DressAttributePos[5] = new Vector2(uiBehaviour.m_Label_Attribute06.gameObject.transform.position.x, uiBehaviour.m_Label_Attribute06.gameObject.transform.position.y);
            
            // A panel without its layout (development mode) has no fixed rows; it gets the five read here, each with the
            // two marks that RefreshOneDressItemInfo reads as Sprites[0] and Sprites[1].
            for (int i = uiBehaviour.m_List_Dress.Count; i < MAX_DRESSLIST_NUM; i++)
            {
                IXUIListItem row = uiBehaviour.m_List_Dress.AddListItem();
                row.GetUIObject("Sprite_0");
                row.GetUIObject("Sprite_1");
            }
            // Reads five list items by index. These heights later restore the rows in
            // OnDateLimitDressChanged.
            m_DressListItemInitPosY[0] = uiBehaviour.m_List_Dress.GetItemByIndex(0).gameObject.transform.position.y;
            m_DressListItemInitPosY[1] = uiBehaviour.m_List_Dress.GetItemByIndex(1).gameObject.transform.position.y;
            m_DressListItemInitPosY[2] = uiBehaviour.m_List_Dress.GetItemByIndex(2).gameObject.transform.position.y;
            m_DressListItemInitPosY[3] = uiBehaviour.m_List_Dress.GetItemByIndex(3).gameObject.transform.position.y;
            m_DressListItemInitPosY[4] = uiBehaviour.m_List_Dress.GetItemByIndex(4).gameObject.transform.position.y;

            IXUIListItem TopItem = uiBehaviour.m_List_Dress.GetItemByIndex(0);
            IXUIListItem SecondItem = uiBehaviour.m_List_Dress.GetItemByIndex(1);
            IXUIListItem DownItem = uiBehaviour.m_List_Dress.GetItemByIndex(MAX_DRESSLIST_NUM - 1);

            // This is positive when rows run downward in world space. UpAdjust and DownAdjust use
            // it to stack a moved control next to its neighbour.
            oneRowHeight = TopItem.gameObject.transform.position.y - SecondItem.gameObject.transform.position.y;

            topPivotY = TopItem.gameObject.transform.position.y;

            // Reset builds the VIP list and the default strings that the first show depends on.
            Reset();
        }

        /// <summary>
        /// UI重置
        /// 模块隐藏也会被调用，此时有可能Prepared为flase
        /// 建议重置属性变量，这时变量属性的状态应该等同于刚调完Init的时候
        /// </summary>
        public override void Reset()
        {
            m_CurrentSelectDressID = 0;
            m_CurrentSelectIdx = -1;
            m_LastUpdateTime = 0;

            // Returns to the identity slot map with the first costume at the top, which matches
            // controls sitting at their Init rows.
            m_DressListItemIdx[0] = 0;
            m_DressListItemIdx[1] = 1;
            m_DressListItemIdx[2] = 2;
            m_DressListItemIdx[3] = 3;
            m_DressListItemIdx[4] = 4;
            TopPosIndex = 0;

            // Takes the list the data manager returns for limit 0, then drops every entry whose
            // Profession list lacks the player's profession.
            m_AllVipDress = DataDressManager.Instance.GetDataListByLimit(0);
            for (int i = 0; i < m_AllVipDress.Count; i++)
            {
                if (!m_AllVipDress[i].Profession.Contains(PlayerRole.Instance.Profession))
                {
                    // Stepping i back after RemoveAt keeps the loop from skipping the element that
                    // slid into slot i. For example, removing item 1 of [A,B,C] moves C to
                    // position 1, which is checked next.
                    m_AllVipDress.RemoveAt(i);
                    i--;
                }
            }
 
            // Until RefreshTopAttribute runs, the first label shows the "none" text and the other
            // labels stay empty.
            m_TopAttributeString_Attack = LocalString.Instance.Get("LocalName_Dress_AttributeNone");
            m_TopAttributeString_Defense = string.Empty;
            m_TopAttributeString_MaxHP = string.Empty;
            m_TopAttributeString_Destroy = string.Empty;
            m_TopAttributeString_Hit = string.Empty;
            m_TopAttributeString_Dodge = string.Empty;

            m_TopFightPower = 0;
        }

        /// <summary>
        /// 注册UI关联的所有事件
        /// 进入游戏后只调用一次，在Init之后
        /// </summary>
        public override void RegisterEvent()
        {
            // 关闭按钮
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonClose);
            uiBehaviour.m_Button_ChangeDress.RegisterClickEventHandler(OnButtonChangeDressClick);

            // Selecting an entry in the list drives the preview and the stats. Dragging the
            // background rotates the model.
            uiBehaviour.m_List_Dress.RegisterListOnSelectEventHandler(OnDressSelected);

            uiBehaviour.m_Sprite_BG.RegisterSpriteDragEventHandler(OnSpriteBGDrag);
        }

        /// <summary>
        /// UI显示的时候就执行的逻辑写这，类似于OnEnable的功能，在SetVisible(true)时候会调用
        /// </summary>		
        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            // The default selection is computed in the combined index. With no costume shown it is
            // the first VIP entry; otherwise it is the position of the worn costume ID.
            int tmpSelectIdx = 0;
            if (!PlayerRole.Instance.ShowDress)
            {
                // m_PlayerRoleDress.Count is the combined index of the first VIP costume.
                // RefreshOneDressItemInfo also marks that entry as worn when ShowDress is false.
                m_CurrentSelectIdx = PlayerRole.Instance.m_PlayerRoleDress.Count;
            }
            else
            {
                bool bFindIdx = false;
                for (int i = 0; i < PlayerRole.Instance.m_PlayerRoleDress.Count; i++)
                {
                    if (PlayerRole.Instance.DressCSVID == PlayerRole.Instance.m_PlayerRoleDress[i].DressID)
                    {
                        bFindIdx = true;
                        break;
                    }
                    // tmpSelectIdx counts the limited costumes passed. If the worn costume is not
                    // among them, the count ends at their total and the VIP search below continues
                    // from there.
                    tmpSelectIdx++;
                }

                if (!bFindIdx)
                {
                    // Example: with 2 limited costumes and the worn ID at VIP position 1, the
                    // index is 3. If the ID is in neither list, the index ends at the total count,
                    // and RefreshDressAttribute pulls it back to the last VIP entry.
                    for (int i = 0; i < m_AllVipDress.Count; i++)
                    {
                        if (PlayerRole.Instance.DressCSVID == m_AllVipDress[i].DressID)
                            break;
                        tmpSelectIdx++;
                    }
                }
                m_CurrentSelectIdx = tmpSelectIdx;
            }
            // Order is list content first, then model placement, then labels. RefreshDressInfo
            // also refreshes the top strings that the attribute step reads.
            RefreshDressInfo();
            RefreshModel();
            RefreshDressAttribute();
        }

        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);
            if (!bIsVisible)
            {
                // Hiding drops the preview model and its effect, so neither lingers in the scene.
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_Dress);
                m_character = null;
                StopDressEffect();
            }
            else
            {
                // Any earlier preview model is removed first, so only one dress-type local
                // character exists.
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_Dress);
                // The model loads asynchronously and OnPlayerModelLoaded places it. The effect is
                // left in m_RefreshDressEffectID for Update to start once the object exists.
                m_character = CharacterManager.Instance.AddLocalCharacter(Define.LocalCharacterType_Dress, 2, OnPlayerModelLoaded);

                Player player = m_character as Player;
                if (player != null)
                {
                    player.Profession = PlayerRole.Instance.Profession;
                    player.RefreshProperty();

                    if (PlayerRole.Instance.ShowDress)
                    {
                        // The avatar uses PlayerRole.DressID, while the effect is looked up by
                        // CharacterManager.PlayerRoleDressCsvId.
                        player.ChangeArmourAvatar(PlayerRole.Instance.DressID);
                        StopDressEffect();
                        DataDress cur_dress = DataDressManager.Instance.GetDataByDressID(CharacterManager.Instance.PlayerRoleDressCsvId);
                        if (cur_dress != null)
                        {
                            m_RefreshDressEffectID = cur_dress.UIEffect;
                        }
                    }
                    else
                    {
                        // With no costume shown, the fixed avatar 10001 is used and no effect is
                        // queued.
                        player.ChangeArmourAvatar(10001);
                        StopDressEffect();
                        m_RefreshDressEffectID = 0;
                    }
                }
                // Places the model now if it has already loaded. Otherwise RefreshModel returns
                // early and the load callback does the placing.
                RefreshModel();
            }
        }

        /// <summary>
        /// Rebuilds the preview from the worn costume, as the visible branch of SetVisible does,
        /// but for an existing model. Does nothing when no preview exists.
        /// </summary>
        public void RefreshCurrentDress()
        {
            if (m_character == null)
            {
                return;
            }

            if (PlayerRole.Instance.ShowDress)
            {
                m_character.ChangeArmourAvatar(PlayerRole.Instance.DressID);
                StopDressEffect();
                DataDress cur_dress = DataDressManager.Instance.GetDataByDressID(CharacterManager.Instance.PlayerRoleDressCsvId);
                if (cur_dress != null)
                {
                    m_RefreshDressEffectID = cur_dress.UIEffect;
                }
            }
            else
            {
                m_character.ChangeArmourAvatar(10001);
                StopDressEffect();
                m_RefreshDressEffectID = 0;
            }
            RefreshModel();
        }

        /// <summary>
        /// Keeps the selection on the same entry after the time-limited list changes. VIP entries
        /// sit after the limited ones, so their combined index moves by dresschangecount. Example:
        /// with 3 limited costumes and the VIP entry at 4 selected, a change of -1 gives 3, which
        /// is still that VIP entry.
        /// </summary>
        public void OnDateLimitDressChanged(int dresschangecount)
        {
            // While the UI isn't prepared, only the index is adjusted and the rebuild waits.
            if (!Prepared)
            {
                if (m_CurrentSelectIdx != -1)
                    m_CurrentSelectIdx += dresschangecount;
                return;
            }

            if (m_CurrentSelectIdx == -1)
            {
                // Clears the highlight; Reset below also sets the index to -1.
                uiBehaviour.m_List_Dress.SetSelectedIndex(-1);
            }
            else
                m_CurrentSelectIdx += dresschangecount;
            // Reset sets m_CurrentSelectIdx to -1, so the adjusted index is saved here and
            // restored afterwards.
            int kpstoreidx = m_CurrentSelectIdx;
            Reset();
            
            // Reset returns the slot map to identity, so each control is moved back to its Init
            // row to match. Without this, rows would keep their scrolled positions under a fresh
            // mapping.
            for (int i = 0; i < MAX_DRESSLIST_NUM; i++)
            {
                uiBehaviour.m_List_Dress.GetItemByIndex(i).gameObject.transform.position =
                    new Vector3(uiBehaviour.m_List_Dress.GetItemByIndex(i).gameObject.transform.position.x, 
                    m_DressListItemInitPosY[i], 
                    uiBehaviour.m_List_Dress.GetItemByIndex(i).gameObject.transform.position.z);
            }

            m_CurrentSelectIdx = kpstoreidx;      
            Refresh();
            if (kpstoreidx != -1)
            {
                m_CurrentSelectIdx = kpstoreidx;
                uiBehaviour.m_List_Dress.SetSelectedIndex(-1);
                RefreshDressInfo();
                RefreshDressAttribute();
            }
        }

        /// <summary>
        /// Rebuilds the six attribute labels and the power label for m_CurrentSelectIdx, using the
        /// same rules as OnDressSelected but without touching the model.
        /// </summary>
        public void RefreshDressAttribute()
        {
            DataDress curdressdata = null;

            string Attack = string.Empty;
            string Defense = string.Empty;
            string MaxHP = string.Empty;
            string Destroy = string.Empty;
            string Hit = string.Empty;
            string Dodge = string.Empty;

            // Starts at the best unlocked power. The selected costume's own power replaces it when
            // that costume's data exists.
            int fight_power = m_TopFightPower;

            // With nothing selected, every label is blanked.
            if (m_CurrentSelectIdx == -1)
            {
                uiBehaviour.m_Label_Attribute01.SetText("");
                uiBehaviour.m_Label_Attribute02.SetText("");
                uiBehaviour.m_Label_Attribute03.SetText("");
                uiBehaviour.m_Label_Attribute04.SetText("");
                uiBehaviour.m_Label_Attribute05.SetText("");
                uiBehaviour.m_Label_Attribute06.SetText("");

                uiBehaviour.m_Label_Power.SetText("");
                return;
            }

            if (m_CurrentSelectIdx < PlayerRole.Instance.m_PlayerRoleDress.Count)
            {
                // Limited entries hold only a DressID, so their stats come from the data manager.
                // A null result leaves every string empty.
                curdressdata = DataDressManager.Instance.GetDataByDressID(PlayerRole.Instance.m_PlayerRoleDress[m_CurrentSelectIdx].DressID);

                if (curdressdata != null)
                {
                    // Each string is the localized attribute name, a space and the value. It is
                    // empty when the value is 0, which later hides that label.
                    Attack = curdressdata.Attack != 0 ? LocalString.Instance.Get("LocalName_Attack") + " " + curdressdata.Attack.ToString() : "";
                    Defense = curdressdata.Defense != 0 ? LocalString.Instance.Get("LocalName_Defense") + " " + curdressdata.Defense.ToString() : "";
                    MaxHP = curdressdata.MaxHP != 0 ? LocalString.Instance.Get("LocalName_MaxHP") + " " + curdressdata.MaxHP.ToString() : "";
                    Destroy = curdressdata.Destroy != 0 ? LocalString.Instance.Get("LocalName_Destroy") + " " + curdressdata.Destroy.ToString() : "";
                    Hit = curdressdata.Hit != 0 ? LocalString.Instance.Get("LocalName_Hit") + " " + curdressdata.Hit.ToString() : "";
                    Dodge = curdressdata.Dodge != 0 ? LocalString.Instance.Get("LocalName_Dodge") + " " + curdressdata.Dodge.ToString() : "";

                    // The calculator is shared, so it is reset before this costume's six
                    // attributes are added. Without the reset, values from the previous call would
                    // add up.
                    FightPowerCalculator.Instance.Reset();
                    FightPowerCalculator.Instance.AddAttack(curdressdata.Attack);
                    FightPowerCalculator.Instance.AddDefence(curdressdata.Defense);
                    FightPowerCalculator.Instance.AddMaxHp(curdressdata.MaxHP);
                    FightPowerCalculator.Instance.AddBreak(curdressdata.Destroy);
                    FightPowerCalculator.Instance.AddHit(curdressdata.Hit);
                    FightPowerCalculator.Instance.AddDodge(curdressdata.Dodge);

                    fight_power = FightPowerCalculator.Instance.GetFightPower();
                }
            }
            else
            {
                int real_index = m_CurrentSelectIdx - PlayerRole.Instance.m_PlayerRoleDress.Count;
                // An out-of-range VIP position is pulled to the last VIP entry, and the selection
                // index moves to match.
                if (real_index < 0 || real_index >= m_AllVipDress.Count)
                {
                    m_CurrentSelectIdx = PlayerRole.Instance.m_PlayerRoleDress.Count + m_AllVipDress.Count - 1;
                    real_index = m_AllVipDress.Count - 1;
                }

                curdressdata = m_AllVipDress[real_index];

                Attack = (m_AllVipDress[real_index].Attack != 0) ? LocalString.Instance.Get("LocalName_Attack") + " " + m_AllVipDress[real_index].Attack.ToString() : "";
                Defense = (m_AllVipDress[real_index].Defense != 0) ? LocalString.Instance.Get("LocalName_Defense") + " " + m_AllVipDress[real_index].Defense.ToString() : "";
                MaxHP = (m_AllVipDress[real_index].MaxHP != 0) ? LocalString.Instance.Get("LocalName_MaxHP") + " " + m_AllVipDress[real_index].MaxHP.ToString() : "";
                Destroy = (m_AllVipDress[real_index].Destroy != 0) ? LocalString.Instance.Get("LocalName_Destroy") + " " + m_AllVipDress[real_index].Destroy.ToString() : "";
                Hit = (m_AllVipDress[real_index].Hit != 0) ? LocalString.Instance.Get("LocalName_Hit") + " " + m_AllVipDress[real_index].Hit.ToString() : "";
                Dodge = (m_AllVipDress[real_index].Dodge != 0) ? LocalString.Instance.Get("LocalName_Dodge") + " " + m_AllVipDress[real_index].Dodge.ToString() : "";
                
                FightPowerCalculator.Instance.Reset();
                FightPowerCalculator.Instance.AddAttack(m_AllVipDress[real_index].Attack);
                FightPowerCalculator.Instance.AddDefence(m_AllVipDress[real_index].Defense);
                FightPowerCalculator.Instance.AddMaxHp(m_AllVipDress[real_index].MaxHP);
                FightPowerCalculator.Instance.AddBreak(m_AllVipDress[real_index].Destroy);
                FightPowerCalculator.Instance.AddHit(m_AllVipDress[real_index].Hit);
                FightPowerCalculator.Instance.AddDodge(m_AllVipDress[real_index].Dodge);

                fight_power = FightPowerCalculator.Instance.GetFightPower();
            }

            // A level-1 costume or an unlocked costume shows the best unlocked costume's bonuses.
            // A VIP-locked costume shows its own bonuses as a preview.
            string[] StrAttributes = null;
            if (curdressdata == null)
            {
                StrAttributes = new string[] { Attack, Defense, MaxHP, Destroy, Hit, Dodge };
            }
            else if (curdressdata.DressLv == 1)
            {
                StrAttributes = new string[] { m_TopAttributeString_Attack, m_TopAttributeString_Defense, m_TopAttributeString_MaxHP, m_TopAttributeString_Destroy, m_TopAttributeString_Hit, m_TopAttributeString_Dodge };               
            }
            else if(curdressdata.NeedVipLv > PlayerRole.Instance.VipLv)
            {
                StrAttributes = new string[] { Attack, Defense, MaxHP, Destroy, Hit, Dodge};
            }
            else
            {
                StrAttributes = new string[] { m_TopAttributeString_Attack, m_TopAttributeString_Defense, m_TopAttributeString_MaxHP, m_TopAttributeString_Destroy, m_TopAttributeString_Hit, m_TopAttributeString_Dodge };
            }


            // The first pass packs visible labels into the saved slots in attribute order. For
            // example, if only Attack and MaxHP are non-empty, Attack goes to slot 0 and MaxHP to
            // slot 1.
            int pos_index = 0;
            for (int i = 0; i < 6; i++)
            {
                if (!string.IsNullOrEmpty(StrAttributes[i]))
                {
                    IXUILabel lablecontrol = GetDressAttributeLable(i);
                    if(lablecontrol != null)
                        lablecontrol.gameObject.transform.position = new Vector3(m_DressAttributePos[pos_index].x, m_DressAttributePos[pos_index].y, lablecontrol.gameObject.transform.position.z);
                    pos_index++;
                }  
            }

            // The second pass hides labels with empty text and fills in the rest.
            for (int i = 0; i < 6; i++)
            {
                IXUILabel lablecontrol = GetDressAttributeLable(i);
                if (string.IsNullOrEmpty(StrAttributes[i]))
                {
                    if (lablecontrol != null)
                        lablecontrol.SetVisible(false);
                    continue;
                }
                else
                {
                    if (lablecontrol != null)
                    {
                        lablecontrol.SetVisible(true);
                        lablecontrol.SetText(StrAttributes[i]);
                    }
                }       
            }


           // The power label shows a locked costume's own power; otherwise the best unlocked power
           // when it is non-zero; otherwise it is blank.
           if(curdressdata != null && curdressdata.NeedVipLv > PlayerRole.Instance.VipLv)
                uiBehaviour.m_Label_Power.SetText(string.Format(LocalString.Instance.Get("LocalName_Dress_FightPower"), fight_power.ToString()));
           else if(m_TopFightPower != 0)
               uiBehaviour.m_Label_Power.SetText(string.Format(LocalString.Instance.Get("LocalName_Dress_FightPower"), m_TopFightPower.ToString()));
           else
               uiBehaviour.m_Label_Power.SetText("");
        }
        #region 事件处理函数

        /// <summary>
        /// Rotation decreases by sensitivity times the horizontal drag. Example: sensitivity 0.5
        /// and delta.x 40 take -180 to -200. Only Y is set, so X and Z stay 0. When no model
        /// exists, the drag is ignored but still reported as handled.
        /// </summary>
        private bool OnSpriteBGDrag(Vector2 delta)
        {
            if (m_character == null || m_character.Object == null)
            {
                return true;
            }

            Vector3 Angle = Vector3.zero;
            m_fRotation -= GameConfig.Instance.RoleRotateSensitivity * delta.x;
            Angle.y = m_fRotation;
            m_character.Object.transform.localEulerAngles = Angle;

            return true;
        }

        private bool OnButtonClose(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Handles a click on a list control. It finds the slot showing that control, turns the
        /// slot into a combined index, swaps the model's armour and effect, and lays out labels as
        /// RefreshDressAttribute does.
        /// </summary>
        private bool OnDressSelected(IXUIListItem uiListItem)
        {
            DataDress curdressdata = null;

            string Attack = string.Empty;
            string Defense = string.Empty;
            string MaxHP = string.Empty;
            string Destroy = string.Empty;
            string Hit = string.Empty;
            string Dodge = string.Empty;


            int fight_power = m_TopFightPower;

            int TopItemIdx = 0;
            // Finds which visual slot holds the clicked control, because control indexes no longer
            // match rows after scrolling.
            for (TopItemIdx = 0; TopItemIdx < MAX_DRESSLIST_NUM; TopItemIdx++)
            {
                if (m_DressListItemIdx[TopItemIdx] == uiListItem.Index)
                    break;
            }

            // Example: with slot map {2,3,4,0,1}, TopPosIndex 2 and control 0 clicked, the control
            // is in slot 3, so the index is 5.
            int offsetidx = TopItemIdx;
            m_CurrentSelectIdx = TopPosIndex + offsetidx;
            if (m_CurrentSelectIdx < PlayerRole.Instance.m_PlayerRoleDress.Count)
            {
                m_CurrentSelectDressID = PlayerRole.Instance.m_PlayerRoleDress[m_CurrentSelectIdx].DressID;
                // RefreshDress(false) runs before the armour swap for both kinds of entry. Limited
                // entries use their own DressModelID, while VIP entries use ModelID from the data.
                m_character.RefreshDress(false);
                m_character.ChangeArmourAvatar((int)PlayerRole.Instance.m_PlayerRoleDress[m_CurrentSelectIdx].DressModelID);
                curdressdata = DataDressManager.Instance.GetDataByDressID(PlayerRole.Instance.m_PlayerRoleDress[m_CurrentSelectIdx].DressID);

                if (curdressdata != null)
                {
                    // PlayDressEffect starts nothing while another effect is current, so the old
                    // effect is stopped first.
                    StopDressEffect();
                    PlayDressEffect(curdressdata.UIEffect);

                    Attack = curdressdata.Attack != 0 ? LocalString.Instance.Get("LocalName_Attack") + " " + curdressdata.Attack.ToString() : "";
                    Defense = curdressdata.Defense != 0 ? LocalString.Instance.Get("LocalName_Defense") + " " + curdressdata.Defense.ToString() : "";
                    MaxHP = curdressdata.MaxHP != 0 ? LocalString.Instance.Get("LocalName_MaxHP") + " " + curdressdata.MaxHP.ToString() : "";
                    Destroy = curdressdata.Destroy != 0 ? LocalString.Instance.Get("LocalName_Destroy") + " " + curdressdata.Destroy.ToString() : "";
                    Hit = curdressdata.Hit != 0 ? LocalString.Instance.Get("LocalName_Hit") + " " + curdressdata.Hit.ToString() : "";
                    Dodge = curdressdata.Dodge != 0 ? LocalString.Instance.Get("LocalName_Dodge") + " " + curdressdata.Dodge.ToString() : "";

                    FightPowerCalculator.Instance.Reset();
                    FightPowerCalculator.Instance.AddAttack(curdressdata.Attack);
                    FightPowerCalculator.Instance.AddDefence(curdressdata.Defense);
                    FightPowerCalculator.Instance.AddMaxHp(curdressdata.MaxHP);
                    FightPowerCalculator.Instance.AddBreak(curdressdata.Destroy);
                    FightPowerCalculator.Instance.AddHit(curdressdata.Hit);
                    FightPowerCalculator.Instance.AddDodge(curdressdata.Dodge);

                    fight_power = FightPowerCalculator.Instance.GetFightPower();
                }
            }
            else
            {
                int vip_id = m_CurrentSelectIdx - PlayerRole.Instance.m_PlayerRoleDress.Count;

                // m_CurrentSelectDressID is updated only for a VIP position inside the list.
                if (vip_id < m_AllVipDress.Count)
                {
                    m_CurrentSelectDressID = m_AllVipDress[vip_id].DressID;
                }
                
                m_character.RefreshDress(false);
                m_character.ChangeArmourAvatar(m_AllVipDress[vip_id].ModelID);
                StopDressEffect();
                PlayDressEffect(m_AllVipDress[vip_id].UIEffect);

                curdressdata = m_AllVipDress[vip_id];

                Attack = (m_AllVipDress[vip_id].Attack != 0) ? LocalString.Instance.Get("LocalName_Attack") + " " + m_AllVipDress[vip_id].Attack.ToString() : "";
                Defense = (m_AllVipDress[vip_id].Defense != 0) ? LocalString.Instance.Get("LocalName_Defense") + " " + m_AllVipDress[vip_id].Defense.ToString() : "";
                MaxHP = (m_AllVipDress[vip_id].MaxHP != 0) ? LocalString.Instance.Get("LocalName_MaxHP") + " " + m_AllVipDress[vip_id].MaxHP.ToString() : "";
                Destroy = (m_AllVipDress[vip_id].Destroy != 0) ? LocalString.Instance.Get("LocalName_Destroy") + " " + m_AllVipDress[vip_id].Destroy.ToString() : "";
                Hit = (m_AllVipDress[vip_id].Hit != 0) ? LocalString.Instance.Get("LocalName_Hit") + " " + m_AllVipDress[vip_id].Hit.ToString() : "";
                Dodge = (m_AllVipDress[vip_id].Dodge != 0) ? LocalString.Instance.Get("LocalName_Dodge") + " " + m_AllVipDress[vip_id].Dodge.ToString() : "";

                FightPowerCalculator.Instance.Reset();
                FightPowerCalculator.Instance.AddAttack(m_AllVipDress[vip_id].Attack);
                FightPowerCalculator.Instance.AddDefence(m_AllVipDress[vip_id].Defense);
                FightPowerCalculator.Instance.AddMaxHp(m_AllVipDress[vip_id].MaxHP);
                FightPowerCalculator.Instance.AddBreak(m_AllVipDress[vip_id].Destroy);
                FightPowerCalculator.Instance.AddHit(m_AllVipDress[vip_id].Hit);
                FightPowerCalculator.Instance.AddDodge(m_AllVipDress[vip_id].Dodge);

                fight_power = FightPowerCalculator.Instance.GetFightPower();
            }

            // Uses the same display rules as RefreshDressAttribute: locked VIP costumes preview
            // their own bonuses, and others show the best unlocked costume's.
            string[] StrAttributes = null;
            if (curdressdata == null)
            {
                StrAttributes = new string[] { Attack, Defense, MaxHP, Destroy, Hit, Dodge };
            }
            else if (curdressdata.DressLv == 1)
            {
                StrAttributes = new string[] { m_TopAttributeString_Attack, m_TopAttributeString_Defense, m_TopAttributeString_MaxHP, m_TopAttributeString_Destroy, m_TopAttributeString_Hit, m_TopAttributeString_Dodge };               
            }
            else if (curdressdata.NeedVipLv > PlayerRole.Instance.VipLv)
            {
                StrAttributes = new string[] { Attack, Defense, MaxHP, Destroy, Hit, Dodge };
            }
            else
            {
                StrAttributes = new string[] { m_TopAttributeString_Attack, m_TopAttributeString_Defense, m_TopAttributeString_MaxHP, m_TopAttributeString_Destroy, m_TopAttributeString_Hit, m_TopAttributeString_Dodge};
            }

            int pos_index = 0;
            for (int i = 0; i < 6; i++)
            {
                IXUILabel lablecontrol = GetDressAttributeLable(i);
                if (!string.IsNullOrEmpty(StrAttributes[i]))
                {
                    if (lablecontrol != null)
                        lablecontrol.gameObject.transform.position = new Vector3(m_DressAttributePos[pos_index].x, m_DressAttributePos[pos_index].y, lablecontrol.gameObject.transform.position.z);
                    pos_index++;
                }
            }

            for (int i = 0; i < 6; i++)
            {
                IXUILabel lablecontrol = GetDressAttributeLable(i);
                if (string.IsNullOrEmpty(StrAttributes[i]))
                {
                    if (lablecontrol != null)
                        lablecontrol.SetVisible(false);
                    continue;
                }
                else
                {
                    if (lablecontrol != null)
                    {
                        lablecontrol.SetVisible(true);
                        lablecontrol.SetText(StrAttributes[i]);
                    }
                }
            }

            if (curdressdata != null && curdressdata.NeedVipLv > PlayerRole.Instance.VipLv)
                uiBehaviour.m_Label_Power.SetText(string.Format(LocalString.Instance.Get("LocalName_Dress_FightPower"), fight_power.ToString()));
            else if (m_TopFightPower != 0)
                uiBehaviour.m_Label_Power.SetText(string.Format(LocalString.Instance.Get("LocalName_Dress_FightPower"), m_TopFightPower.ToString()));
            else
                uiBehaviour.m_Label_Power.SetText("");
           
            // Resets position, scale and rotation, so making a selection also undoes any drag
            // rotation.
            RefreshModel();
            return true;
        }

        /// <summary>
        /// Sends the last selected costume ID narrowed to 16 bits. The dialog itself changes
        /// nothing here.
        /// </summary>
        private bool OnButtonChangeDressClick(IXUIButton uiButton)
        {
            PtcC2GReq_PutOnDress msg = new PtcC2GReq_PutOnDress();
            msg.m_wDressID = (UInt16)m_CurrentSelectDressID;
            Client.Instance.Network.Send(msg);
            return true;
        }

        /// <summary>
        /// Load callback. If the dialog closed before loading finished, the model is discarded;
        /// otherwise it is placed.
        /// </summary>
        private void OnPlayerModelLoaded(Character character)
        {
            if (!IsVisible())
            {
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_Dress);
                m_character = null;
                return;
            }
            RefreshModel();
        }
        #endregion

        #region 各种刷新 Refresh*
        /// <summary>
        /// Puts the model on the m_Texture_Me anchor in world space, scales it uniformly by the
        /// anchor's local X scale and turns it to -180 degrees. Skipped while the model or the UI
        /// isn't ready.
        /// </summary>
        private void RefreshModel()
        {
            if (m_character == null || m_character.Object == null)
            {
                return;
            }

            if (!Prepared)
            {
                return;
            }

            m_character.Pos = uiBehaviour.m_Texture_Me.gameObject.transform.position;
            m_character.Object.transform.position = m_character.Pos;
            m_character.SetScaleImmediate(uiBehaviour.m_Texture_Me.gameObject.transform.localScale.x);
            m_fRotation = -180f;
            Vector3 Angle = Vector3.zero;
            Angle.y = m_fRotation;
            m_character.Object.transform.localEulerAngles = Angle;
        }

        /// <summary>
        /// Recomputes the best unlocked bonuses, then fills each slot with the costume at
        /// TopPosIndex + slot. Slots past the end of the combined list are hidden.
        /// </summary>
        private void RefreshDressInfo()
        {
            RefreshTopAttribute();

            for (int i = 0; i < MAX_DRESSLIST_NUM; i++)
            {
                IXUIListItem item_ctr = uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[i]);
                if (item_ctr != null)
                {
                    int dress_index = TopPosIndex + i;
                    if (dress_index >= PlayerRole.Instance.m_PlayerRoleDress.Count + m_AllVipDress.Count)
                    {
                        item_ctr.SetVisible(false);
                    }
                    else
                    {
                        item_ctr.SetVisible(true);
                        RefreshOneDressItemInfo(item_ctr, dress_index);
                    }
                }
            }
        }
        #endregion 各种刷新 Refresh*

        #region Tick调用方法
        /// <summary>
        /// Per-frame work: starts a queued effect, recycles list controls during a drag, and every
        /// 60 seconds rewrites the countdown on limited costumes. Nothing runs until the model
        /// object and the UI exist.
        /// </summary>
        public override void Update()
        {
            if (m_character == null || m_character.Object == null)
            {
                return;
            }

            if (!Prepared)
            {
                return;
            }

            // An effect queued while the model was loading starts here, once.
            if (m_RefreshDressEffectID != 0)
            {
                PlayDressEffect(m_RefreshDressEffectID);
                m_RefreshDressEffectID = 0;
            }

            int realsize = m_AllVipDress.Count + PlayerRole.Instance.m_PlayerRoleDress.Count;
            // Recycling is needed only when there are more costumes than controls. Otherwise the
            // map is held at identity with the first costume on top.
            if (realsize > MAX_DRESSLIST_NUM)
            {
                // Only one direction is handled per frame, and each call moves at most
                // SHOW_DRESSLIST_NUM controls.
                if (UpAdjust())
                {
                    RefreshDressItems();
                }
                else if (DownAdjust())
                {
                    RefreshDressItems();
                }
            }
            else
            {
                TopPosIndex = 0;
                m_DressListItemIdx[0] = 0;
                m_DressListItemIdx[1] = 1;
                m_DressListItemIdx[2] = 2;
                m_DressListItemIdx[3] = 3;
                m_DressListItemIdx[4] = 4;
            }

            // Countdowns change by the minute, so they are rewritten every 60 seconds, and only
            // when limited costumes exist. Slots past the limited costumes get an empty time text.
            if ((Time.time - m_LastUpdateTime > 60) && PlayerRole.Instance.m_PlayerRoleDress.Count > 0)
            {
                for (int i = 0; i < MAX_DRESSLIST_NUM; i++)
                {
                    int dress_index = TopPosIndex + i;
                    if (dress_index < PlayerRole.Instance.m_PlayerRoleDress.Count)
                    {
                        TimeSpan timespan = PlayerRole.Instance.m_PlayerRoleDress[dress_index].DeadLineTime - System.DateTime.Now;
                        uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[i]).SetText("Label_Time", string.Format(LocalString.Instance.Get("LocalName_Dress_TimeLimit"), Math.Max(0, timespan.Days).ToString(), Math.Max(0, timespan.Hours).ToString(), Math.Max(0, timespan.Minutes).ToString()));
                    }
                    else
                    {
                        uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[i]).SetText("Label_Time", "");
                    }
                }


                m_LastUpdateTime = Time.time;
            }
        }

        /// <summary>
        /// Scrolls back toward the start when the top control has been dragged below its Init row.
        /// The bottom control moves one row above the top one, the slot map rotates right and
        /// TopPosIndex drops by one. It stops at TopPosIndex 0 or after three moves.
        /// </summary>
        private bool DownAdjust()
        {
            int vipcount = m_AllVipDress.Count;
            int limitcount = PlayerRole.Instance.m_PlayerRoleDress.Count;

            bool BDownAdjust = false;
            if (TopPosIndex == 0)
                return BDownAdjust;

            for (int count = 0; count < SHOW_DRESSLIST_NUM; count++)
            {
                IXUIListItem TopItem = uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[0]);
                if (!(TopItem.gameObject.transform.position.y < topPivotY))
                    break;

                IXUIListItem DownItem = uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[MAX_DRESSLIST_NUM - 1]);
                DownItem.gameObject.transform.position = new Vector3(DownItem.gameObject.transform.position.x, TopItem.gameObject.transform.position.y + oneRowHeight, DownItem.gameObject.transform.position.z);

                // A recycled control will show a different costume, so any highlight on it is
                // cleared. RefreshOneDressItemInfo sets the highlight again when the selected
                // costume comes back into view.
                if (DownItem == uiBehaviour.m_List_Dress.GetSelectedItem())
                    uiBehaviour.m_List_Dress.SetSelectedIndex(-1);

                int temp = m_DressListItemIdx[4];
                m_DressListItemIdx[4] = m_DressListItemIdx[3];
                m_DressListItemIdx[3] = m_DressListItemIdx[2];
                m_DressListItemIdx[2] = m_DressListItemIdx[1];
                m_DressListItemIdx[1] = m_DressListItemIdx[0];
                m_DressListItemIdx[0] = temp;
                BDownAdjust = true;
                TopPosIndex--;

                if (TopPosIndex == 0)
                {
                    break;
                }                
            }
            return BDownAdjust;
        }

        /// <summary>
        /// Scrolls forward when the top control is dragged more than one row above its Init row.
        /// That control moves one row below the bottom one, the map rotates left and TopPosIndex
        /// rises. TopPosIndex stops at realsize - SHOW_DRESSLIST_NUM; with 8 costumes it stops at
        /// 5, so slots show indexes 5 to 9 and the two past the end are hidden.
        /// </summary>
        private bool UpAdjust()
        {
            int vipcount = m_AllVipDress.Count;
            int limitcount = PlayerRole.Instance.m_PlayerRoleDress.Count;
            int realsize = vipcount + limitcount;

            bool BUpAdjust = false;
            if (TopPosIndex >= realsize - SHOW_DRESSLIST_NUM)
                return BUpAdjust;

            for (int count = 0; count < SHOW_DRESSLIST_NUM; count++)
            {
                IXUIListItem TopItem = uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[0]);
                if (!(TopItem.gameObject.transform.position.y > topPivotY + oneRowHeight))
                    break;

                IXUIListItem DownItem = uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[MAX_DRESSLIST_NUM - 1]);
                TopItem.gameObject.transform.position = new Vector3(TopItem.gameObject.transform.position.x, DownItem.gameObject.transform.position.y - oneRowHeight, TopItem.gameObject.transform.position.z);

                if (TopItem == uiBehaviour.m_List_Dress.GetSelectedItem())
                    uiBehaviour.m_List_Dress.SetSelectedIndex(-1);

                int temp = m_DressListItemIdx[0];
                m_DressListItemIdx[0] = m_DressListItemIdx[1];
                m_DressListItemIdx[1] = m_DressListItemIdx[2];
                m_DressListItemIdx[2] = m_DressListItemIdx[3];
                m_DressListItemIdx[3] = m_DressListItemIdx[4];
                m_DressListItemIdx[4] = temp;
                BUpAdjust = true;
                TopPosIndex++;

                if (TopPosIndex >= (realsize - SHOW_DRESSLIST_NUM))
                {
                    break;
                }
            }
            return BUpAdjust;
        }

        /// <summary>
        /// Does the same fill as RefreshDressInfo but without recomputing the best-attribute
        /// strings. It runs after each recycle.
        /// </summary>
        private void RefreshDressItems()
        {
            int vipcount = m_AllVipDress.Count;
            int limitcount = PlayerRole.Instance.m_PlayerRoleDress.Count;
            int realsize = vipcount + limitcount;

            for (int i = 0; i < MAX_DRESSLIST_NUM; i++)
            {
                IXUIListItem item_ctr = uiBehaviour.m_List_Dress.GetItemByIndex(m_DressListItemIdx[i]);
                if (item_ctr != null)
                {
                    if (TopPosIndex + i >= realsize)
                    {
                        item_ctr.SetVisible(false);
                    }
                    else
                    {
                        item_ctr.SetVisible(true);
                        RefreshOneDressItemInfo(item_ctr, TopPosIndex + i);
                    }
                }
            }
        }

        /// <summary>
        /// Fills one control for the combined index dress_index and highlights it again if it is
        /// the selected costume. Sprites[0] marks the worn costume, and Sprites[1] marks a VIP
        /// costume above the player's VIP level.
        /// </summary>
        private void RefreshOneDressItemInfo(IXUIListItem item, int dress_index)
        {
            if (dress_index == m_CurrentSelectIdx)
                uiBehaviour.m_List_Dress.SetSelectedIndex(item.Index);

            if (dress_index < PlayerRole.Instance.m_PlayerRoleDress.Count)
            {
                DataDress dress_data = DataDressManager.Instance.GetDataByDressID(PlayerRole.Instance.m_PlayerRoleDress[dress_index].DressID);
                if (dress_data != null)
                {
                    item.Clear();
                    item.SetIconTexture(dress_data.Icon);
                    item.SetText("Label_DressName", dress_data.Name);
                    item.SetText("Label_DressTip", dress_data.Description);

                    TimeSpan timespan = PlayerRole.Instance.m_PlayerRoleDress[dress_index].DeadLineTime - System.DateTime.Now;

                    // Days, hours and minutes are clamped at 0, so an expired costume shows zeros
                    // rather than negative numbers.
                    int day_int = Math.Max(0, timespan.Days);
                    int hour_int = Math.Max(0, timespan.Hours);
                    int minutes_int = Math.Max(0, timespan.Minutes);

                    item.SetText("Label_Time", string.Format(LocalString.Instance.Get("LocalName_Dress_TimeLimit"), day_int.ToString(), hour_int.ToString(), minutes_int.ToString()));
                    
                    if (PlayerRole.Instance.ShowDress && PlayerRole.Instance.DressCSVID == dress_data.DressID)
                    {
                        item.Sprites[0].SetVisible(true);
                    }
                    else
                    {
                        item.Sprites[0].SetVisible(false);
                    }
                    // Limited costumes never show the VIP lock.
                    item.Sprites[1].SetVisible(false);
                }
            }
            else
            {
                dress_index -= PlayerRole.Instance.m_PlayerRoleDress.Count;
                if (dress_index < m_AllVipDress.Count)
                {
                    item.Clear();
                    item.SetIconTexture(m_AllVipDress[dress_index].Icon);
                    item.SetText("Label_DressName", m_AllVipDress[dress_index].Name);
                    item.SetText("Label_DressTip", m_AllVipDress[dress_index].Description);
                    item.SetText("Label_Time", "");                 

                    if (PlayerRole.Instance.ShowDress && PlayerRole.Instance.DressCSVID == m_AllVipDress[dress_index].DressID)
                    {
                        item.Sprites[0].SetVisible(true);
                    }
                    else
                    {
                        item.Sprites[0].SetVisible(false);
                    }

                    if (PlayerRole.Instance.VipLv >= m_AllVipDress[dress_index].NeedVipLv)
                    {
                        item.Sprites[1].SetVisible(false);
                    }
                    else
                    {
                        item.Sprites[1].SetVisible(true);
                    }

                    // With no costume shown, the first VIP entry is marked as worn and unlocked,
                    // which matches the default selection in RefreshImplement.
                    if (!PlayerRole.Instance.ShowDress && dress_index == 0)
                    {
                        item.Sprites[0].SetVisible(true);
                        item.Sprites[1].SetVisible(false);
                    } 
                }
            }
        }

        //根据指定序列得到页面需要的指定属性标签
        private IXUILabel GetDressAttributeLable(int idx)
        {
            // Returns null while the UI isn't prepared or the index is outside 0 to 5, so callers
            // skip that label.
            if (!Prepared)
            {
                return null;
            }
            if (idx == 0)
            {
                return uiBehaviour.m_Label_Attribute01;
            }
            else if (idx == 1)
            {
                return uiBehaviour.m_Label_Attribute02;
            }
            else if (idx == 2)
            {
                return uiBehaviour.m_Label_Attribute03;
            }
            else if (idx == 3)
            {
                return uiBehaviour.m_Label_Attribute04;
            }
            else if (idx == 4)
            {
                return uiBehaviour.m_Label_Attribute05;
            }
            else if (idx == 5)
            {
                return uiBehaviour.m_Label_Attribute06;
            }
            else
                return null;
        }

        /// <summary>
        /// Finds the highest-level costume the player can use and stores its bonus strings and
        /// combat power. Time-limited costumes always count; VIP ones count only when VipLv reaches
        /// NeedVipLv. The strict comparison keeps the first one found on a tie, so limited costumes
        /// win ties.
        /// </summary>
        private void RefreshTopAttribute()
        {
            m_TopAttributeString_Attack = string.Empty;
            m_TopAttributeString_Defense = string.Empty;
            m_TopAttributeString_MaxHP = string.Empty;
            m_TopAttributeString_Destroy = string.Empty;
            m_TopAttributeString_Hit = string.Empty;
            m_TopAttributeString_Dodge = string.Empty;

            int topusedresslvId = 0;
            int topusedresslv = 0;
            foreach (StrTimeLimitDressInfo item in PlayerRole.Instance.m_PlayerRoleDress)
            {
                DataDress dressdata = DataDressManager.Instance.GetDataByDressID(item.DressID);
                if (dressdata != null)
                {
                    if (topusedresslv < dressdata.DressLv)
                    {
                        topusedresslv = dressdata.DressLv;
                        topusedresslvId = dressdata.DressID;
                    }
                }
            }
         
            foreach (DataDress item in m_AllVipDress)
            {
                if (topusedresslv < item.DressLv && PlayerRole.Instance.VipLv >= item.NeedVipLv)
                {
                    topusedresslv = item.DressLv;
                    topusedresslvId = item.DressID;
                }
            }

            // A top level of 1, or no usable costume at all, means no bonus: the "none" text and a
            // power of 0.
            if (topusedresslv <= 1)
            {
                m_TopAttributeString_Attack = LocalString.Instance.Get("LocalName_Dress_AttributeNone");
                m_TopFightPower = 0;
                return;
            }

            DataDress curdressdata = DataDressManager.Instance.GetDataByDressID(topusedresslvId);
            if (curdressdata != null)
            {
                // These strings end with two spaces, unlike the per-selection strings.
                m_TopAttributeString_Attack = curdressdata.Attack != 0 ? LocalString.Instance.Get("LocalName_Attack") + " " + curdressdata.Attack.ToString() + "  " : "";
                m_TopAttributeString_Defense = curdressdata.Defense != 0 ? LocalString.Instance.Get("LocalName_Defense") + " " + curdressdata.Defense.ToString() + "  " : "";
                m_TopAttributeString_MaxHP = curdressdata.MaxHP != 0 ? LocalString.Instance.Get("LocalName_MaxHP") + " " + curdressdata.MaxHP.ToString() + "  " : "";
                m_TopAttributeString_Destroy = curdressdata.Destroy != 0 ? LocalString.Instance.Get("LocalName_Destroy") + " " + curdressdata.Destroy.ToString() + "  " : "";
                m_TopAttributeString_Hit = curdressdata.Hit != 0 ? LocalString.Instance.Get("LocalName_Hit") + " " + curdressdata.Hit.ToString() + "  " : "";
                m_TopAttributeString_Dodge = curdressdata.Dodge != 0 ? LocalString.Instance.Get("LocalName_Dodge") + " " + curdressdata.Dodge.ToString() + "  " : "";

                FightPowerCalculator.Instance.Reset();
                FightPowerCalculator.Instance.AddAttack(curdressdata.Attack);
                FightPowerCalculator.Instance.AddDefence(curdressdata.Defense);
                FightPowerCalculator.Instance.AddMaxHp(curdressdata.MaxHP);
                FightPowerCalculator.Instance.AddBreak(curdressdata.Destroy);
                FightPowerCalculator.Instance.AddHit(curdressdata.Hit);
                FightPowerCalculator.Instance.AddDodge(curdressdata.Dodge);

                m_TopFightPower = FightPowerCalculator.Instance.GetFightPower();
            }
        }


        /// <summary>
        /// Does nothing when no effect is playing. The handle goes back to -1 so that a new effect
        /// can start.
        /// </summary>
        private void StopDressEffect()
        {
            if (m_CurrentDressEffectID != -1)
            {
                EffectManager.Instance.StopEffect(m_CurrentDressEffectID);
                m_CurrentDressEffectID = -1;
            }
        }

        /// <summary>
        /// Attaches the effect to the model 0.2 units above its position. An effect ID of 0 means
        /// none and is ignored.
        /// </summary>
        private void PlayDressEffect(int dressEffectID)
        {
            if (m_character == null || m_character.Object == null)
            {
                return;
            }

            if (m_CurrentDressEffectID == -1 && dressEffectID != 0)
            {
                m_CurrentDressEffectID = EffectManager.Instance.PlayEffect(dressEffectID, m_character.Id, m_character.Object.transform.position + new Vector3(0.0f, 0.2f, 0.0f));
            }
        }
        #endregion Tick调用方法
    }
}
