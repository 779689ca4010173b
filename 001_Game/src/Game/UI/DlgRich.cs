/*
 * Runs the rich-board dialog: a dice roll moves a player token cell by cell across a list of event
 * items, and the dialog for the landing cell's event type then opens. A private state machine
 * (Idle, Rolling, Moving, Resolving) is stepped from Update. A dice click starts Rolling,
 * RequestRoll lets Rolling end, the token walks to PlayerData's position, and Resolving opens the
 * follow-up dialog and returns to Idle. RefreshView fills the cells from TableManager's rich rows
 * and the item catalog, and on the first refresh of a round it snaps the token to its stored cell.
 * Both the view and the animation read PlayerData directly, so the result must be stored there
 * before Rolling ends.
 */
using System;
using Game.Logic;
using Game.UI.UICommon;
using U = UnityEngine;
using Game.Data;
using DataTable;
using Common.Utils;

using p = Proxy;
using Game.UI;
using P31RestKit;
using App.Tiles;
using App.Configuration;
using Catalog;
using Core;
using Platform;
using D;
using c;

namespace Game.UI
{
    public class DlgRich: DlgBase<DlgRich, DlgRichBehaviour>
    {
        private const int k_ImageStart = 1;                     // 图片起始段号
        private const int k_ImageSum = 7;                       // 图片总段数
        /// <summary>
        /// Used as a speed, not a duration: each frame the token moves 0.6 times deltaTime world
        /// units. At deltaTime 0.02 that is 0.012 units.
        /// </summary>
        private const float k_fDuringTime = 0.6f;               // 移动1个位置需要的时间
        /// <summary>
        /// Minimum time, in seconds, that random faces keep showing after the click, even if
        /// RequestRoll came sooner.
        /// </summary>
        private const float k_fTimeBefore = 1.5f;               // 显示结果的时间等待
        private const string k_strBackgroundBlue = "Dice0";     // 背景蓝色

        /// <summary>
        /// Time.time recorded at the dice click, compared against k_fTimeBefore in Update.
        /// </summary>
        private float m_fTempTime;                              // 临时时间记录
        /// <summary>
        /// When true, the next RefreshView moves the token to PlayerData.GetPointAt immediately
        /// instead of animating it there.
        /// </summary>
        private bool m_bRefresh;                                // 之前是否已界面刷新
        private RichState m_State;                              // 状态
        /// <summary>
        /// Set by RequestRoll and cleared at each click. Rolling cannot end until it is true.
        /// </summary>
        private bool m_bTimeArrive;                             // 时间是否到达
        /// <summary>
        /// Index of the cell the token is walking toward now. It advances one cell at a time until
        /// it equals PlayerData.GetPointAt.
        /// </summary>
        private int m_nPointAt;                                 // 现在的点指向

        public override string fileName
        {
            get
            {
                return DlgRichDefine.sStrDlgRichPath;
            }
        }

        /// <summary>
        /// Returns true for every instance. How DlgBase uses the flag is decided there.
        /// </summary>
        public override bool AllowsBackgroundUpdate
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Rolling and Moving are kept, so reopening or refreshing mid-animation does not cut off a
        /// roll in progress. Every other state is reset to Idle.
        /// </summary>
        protected override void InitializeRound()
        {
            // Set before Show so that any refresh Show leads to will snap the token to its stored
            // cell.
            m_bRefresh = true;
            if (m_State != RichState.Rolling && m_State != RichState.Moving)
            {
                m_State = RichState.Idle;
            }
            Show();
        }

        protected override void RefreshView()
        {
            // 多倍是否可见
            behaviour.m_Group_Multi.SetVisible(PlayerData.instance.GetMultiActive());
            behaviour.m_Checkbox_Auto.bChecked = PlayerData.instance.GetAuto();

            // 添加过。角色位置不变
            if (m_bRefresh)
            {
                // If the stored position has no list item, the method returns here and skips all
                // of the refresh below, including the point list, the dice and the event icons.
                IXUIListItem itemSetting = behaviour.m_ItemList_Event.GetItemByIndex(PlayerData.instance.GetPointAt());
                if (null == itemSetting)
                {
                    return;
                }

                behaviour.m_Group_Player.gameObject.transform.position = itemSetting.gameObject.transform.position;
                // Syncs the walk target with the snapped cell, so Moving starts from where the
                // token really is.
                m_nPointAt = PlayerData.instance.GetPointAt();
                m_bRefresh = false;
            }

            // 角色节点
            behaviour.m_List_Point.Clear();
            // One empty item per remaining point. A sum of zero or less leaves the list empty.
            for (int i = 0; i < PlayerData.instance.GetPointSum(); ++i)
            {
                behaviour.m_List_Point.AddListItem();
            }

            // 骰子
            behaviour.m_BackgroundDice.SetSprite(DlgRichDefine.sStrTextureDice + PlayerData.instance.GetPoint().ToString());
            behaviour.m_Label_Dice.SetText(PlayerData.instance.GetPoint().ToString());

            // 图片信息
            for (int i = 0; i < TableManager.instance.GetAllRich().Count; ++i)
            {
                EventData dataRich = TableManager.instance.GetAllRich()[i];
                if (null == dataRich)
                {
                    return;
                }
                // Table row i maps to list item i+1, so item 0 never gets event data here. A
                // missing item or a null row ends the whole loop, and later cells keep their old
                // contents.
                IXUIListItem itemEvent = behaviour.m_ItemList_Event.GetItemByIndex(i + 1);
                if (null == itemEvent)
                {
                    return;
                }

                // The icon always comes from the row's first item. Type 1 rows below replace only
                // Data, so the tooltip can show a different item than the icon.
                if (dataRich.kItem.Count > 0)
                {
                    global::Catalog.ItemData dataTreasure = global::Catalog.ItemManager.instance.Find(dataRich.kItem[0]);
                    if (null != dataTreasure)
                    {
                        itemEvent.DataType = 1;
                        itemEvent.Data = dataTreasure;

                        // 设置图标
                        itemEvent.SetIconTexture(dataTreasure.kIcon.GetIcon());
                    }
                }

                if (dataRich.chType == 1)
                {
                    // The random index is used only when it falls inside kItem. For example, index
                    // 2 with 3 items selects kItem[2], while -1 or 3 leave the first item.
                    if (PlayerData.instance.GetRandomItemIndex() >= 0 && PlayerData.instance.GetRandomItemIndex() < dataRich.kItem.Count)
                    {
                        global::Catalog.ItemData dataTreasure = global::Catalog.ItemManager.instance.Find(dataRich.kItem[PlayerData.instance.GetRandomItemIndex()]);
                        if (null != dataTreasure)
                        {
                            itemEvent.Data = dataTreasure;
                        }
                    }
                }
                else if (dataRich.chType == 2)
                {
                    IXUIProgress progress = itemEvent.GetUIObject(DlgRichDefine.sStrProgressName) as IXUIProgress;
                    if (null != progress)
                    {
                        // Example: progress 3 with iRepeat 4 gives 0.75. An iRepeat of 0 or less
                        // shows a full bar (1.0) and avoids dividing by zero.
                        progress.value = dataRich.iRepeat > 0 ? PlayerData.instance.GetProgress() / (float)dataRich.iRepeat : 1.0f;
                    }

                    itemEvent.SetText(DlgRichDefine.sStrLabelName, PlayerData.instance.GetMultiFs().ToString());
                }
            }
        }

        public override void Update()
        {
            if (m_State == RichState.Rolling)
            {
                // Both conditions must hold: more than 1.5 s since the click, and RequestRoll
                // called. If RequestRoll never comes, the dice keeps spinning and the button stays
                // disabled.
                if ((U.Time.time - m_fTempTime) > k_fTimeBefore && m_bTimeArrive)
                {
                    m_State = RichState.Moving;
                    if (null != behaviour.m_Button_Dice.gameObject.animation)
                    {
                        behaviour.m_Button_Dice.gameObject.animation.Stop();
                    }

                    behaviour.m_Label_Dice.SetText(PlayerData.instance.GetPoint().ToString());
                    behaviour.m_BackgroundDice.SetSprite(DlgRichDefine.sStrTextureDice + PlayerData.instance.GetPoint().ToString());

                    // The list is rebuilt only when its size differs from the new point sum, so
                    // the items are not cleared every roll.
                    if (behaviour.m_List_Point.Count != PlayerData.instance.GetPointSum())
                    {
                        behaviour.m_List_Point.Clear();
                        for (int i = 0; i < PlayerData.instance.GetPointSum(); ++i)
                        {
                            behaviour.m_List_Point.AddListItem();
                        }
                    }
                }
                else
                {
                    // The integer Range excludes its upper bound, so this gives faces 1 to 6 and
                    // matches the sprite names.
                    int iNum = U.Random.Range(1, 7);
                    behaviour.m_Label_Dice.SetText(iNum.ToString());
                    behaviour.m_BackgroundDice.SetSprite(DlgRichDefine.sStrTextureDice + iNum.ToString());
                }
            }

            // Not an else branch, so a roll that switches to Moving above takes its first step in
            // the same frame.
            if (m_State == RichState.Moving)
            {
                IXUIListItem item = behaviour.m_ItemList_Event.GetItemByIndex(m_nPointAt);
                if (null == item)
                {
                    // A missing target item returns every frame, so the state stays Moving until
                    // the item exists.
                    return;
                }

                U.Vector3 curPosition = behaviour.m_Group_Player.gameObject.transform.position;
                U.Vector3 destPosition = item.gameObject.transform.position;

                float fDistance = U.Vector3.Distance(curPosition, destPosition);
                float fMoveDistance = k_fDuringTime * U.Time.deltaTime;
                // Snaps when within 0.005 or within one step, so the token cannot overshoot and
                // jitter around its target.
                if (fDistance < 0.005f || fDistance < fMoveDistance)
                {
                    behaviour.m_Group_Player.gameObject.transform.position = destPosition;
                    if (m_nPointAt == PlayerData.instance.GetPointAt())
                    {
                        m_State = RichState.Resolving;
                    }
                    else
                    {
                        // Either branch steps forward one cell. Past cell 15 the index wraps to 1.
                        // For example, moving from 14 to 2 visits 15, 1, 2.
                        if (PlayerData.instance.GetPointAt() > m_nPointAt)
                        {
                            ++m_nPointAt;
                        }
                        else
                        {
                            ++m_nPointAt;
                            if (m_nPointAt > 15)
                            {
                                m_nPointAt = 1;
                            }
                        }
                    }
                }
                else
                {
                    U.Vector3 vtMove = destPosition - curPosition;

                    // 移动处理
                    vtMove.Normalize();
                    // Moving right makes localScale.x negative, and moving left or straight up or
                    // down makes it positive. Only the sign changes, so the size is kept.
                    if (vtMove.x > 0.0f)
                    {
                        behaviour.m_Group_Player.gameObject.transform.localScale = new U.Vector3(-System.Math.Abs(behaviour.m_Group_Player.gameObject.transform.localScale.x), behaviour.m_Group_Player.gameObject.transform.localScale.y, behaviour.m_Group_Player.gameObject.transform.localScale.z);
                    }
                    else
                    {
                        behaviour.m_Group_Player.gameObject.transform.localScale = new U.Vector3(System.Math.Abs(behaviour.m_Group_Player.gameObject.transform.localScale.x), behaviour.m_Group_Player.gameObject.transform.localScale.y, behaviour.m_Group_Player.gameObject.transform.localScale.z);
                    }

                    behaviour.m_Group_Player.gameObject.transform.position += vtMove * fMoveDistance;
                }

                // Checked in the same frame the token arrives, so the event dialog opens without
                // waiting another frame.
                if (m_State == RichState.Resolving)
                {
                    // The table row is looked up by the position index itself, while RefreshView
                    // uses row i for item i+1. Keep the two mappings consistent when changing
                    // either. Types other than 0, 1 and 2 open no dialog.
                    EventData data = TableManager.instance.GetRich(PlayerData.instance.GetPointAt());
                    if (null != data)
                    {
                        if (data.chType == 0)
                        {
                            DlgRichInfo.singleton.SetVisible(true);
                        }
                        else if (data.chType == 1)
                        {
                            DlgRichSpecial1.singleton.SetVisible(true);
                        }
                        else if (data.chType == 2)
                        {
                            DlgRichSpecial2.singleton.SetVisible(true);
                        }
                    }

                    // 对界面的信息再次刷新
                    Show();
                    // Re-enables the button that the dice click disabled, so a new roll can only
                    // start after the landing is resolved.
                    behaviour.m_Button_Dice.SetEnable(true);

                    m_State = RichState.Idle;
                }
            }
        }

        /// <summary>
        /// Only sets the flag. The Rolling branch of Update acts on it once k_fTimeBefore has also
        /// passed.
        /// </summary>
        public void RequestRoll()
        {
            m_bTimeArrive = true;
        }

        public override void RegisterEvent()
        {
            behaviour.m_Button_Dice.RegisterClickEventHandler(BUT_Dice_OnClick);
            behaviour.m_Button_Close.RegisterClickEventHandler(BUT_Close_OnClick);
            behaviour.m_Button_Information.RegisterClickEventHandler(BUT_Information_OnClick);
            behaviour.m_Button_Record.RegisterClickEventHandler(BUT_Record_OnClick);
            behaviour.m_ItemList_Event.RegisterListOnClickEventHandler(ListItem_OnClick);
            behaviour.m_Checkbox_Auto.RegisterOnClickEventHandler(Auto_OnClick);
        }

        /// <summary>
        /// Opens the recharge dialog only on OK, and only if it is not already shown, so repeated
        /// confirmations do not open it twice.
        /// </summary>
        private void HandlerPayMessageBoxReturn(Dlg_MessageBox.MessageBoxReturn ret, object param)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.OK)
            {
                if (!DlgRecharge.singleton.isShow)
                {
                    DlgRecharge.singleton.SetVisible(true);
                }
            }
        }

        /// <summary>
        /// With no points left: if auto is off, the buy dialog opens and nothing rolls. If auto is
        /// on and money is below the table's iBuyCoin, a message box offers recharge. In all other
        /// cases, including a missing currency row, the roll goes ahead.
        /// </summary>
        private bool BUT_Dice_OnClick(IXUIButton button)
        {
            // 次数判断
            if (PlayerData.instance.GetPointSum() <= 0)
            {
                if (!PlayerData.instance.GetAuto())
                {
                    DlgRichBuy.singleton.SetVisible(true);
                    return true;
                }

                // 软通货不足，弹出购买钻石对话框
                CurrencyData dataCurrency = CurrencyTable.instance.Find(DlgRichDefine.sStrCurrencyMoney);
                if (null != dataCurrency)
                {
                    if (PlayerData2.GetInstance().Money < dataCurrency.iBuyCoin)
                    {
                        // 提示信息
                            Dlg_MessageBox.singleton.Show(TextLocalizer.instance.GetMessageString(DlgRichDefine.sStrMessage10010),
                                                     TextLocalizer.instance.GetMessageString(DlgRichDefine.sStrMessage10006),
                                                     Dlg_MessageBox.MessageBoxType.OK, 
                                                     TextLocalizer.instance.GetMessageString(DlgRichDefine.sStrMessage10011), 
                                                     TextLocalizer.instance.GetMessageString(DlgRichDefine.sStrMessage10007), 
                                                     null, null, HandlerPayMessageBoxReturn);
                        return true;
                    }
                }
            }

            // The roll starts here. The time and the cleared flag feed the Rolling check in
            // Update, and the disabled button blocks a second click until Resolving.
            m_fTempTime = U.Time.time;
            m_State = RichState.Rolling;
            m_bTimeArrive = false;
            behaviour.m_Button_Dice.SetEnable(false);
            if (null != behaviour.m_Button_Dice.gameObject.animation)
            {
                ServiceLocator<UIFactory>.instance.AddAnimSystemEvent(behaviour.m_Button_Dice.gameObject.animation, AnimDirection.Forward, null);
            }
           

            // Called after the state change, so the roll is already in Rolling when the result is
            // requested.
            PlayerData.instance.Scramble();
            return true;
        }

        private bool BUT_Close_OnClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }

        private bool BUT_Information_OnClick(IXUIButton button)
        {
            DlgHelpInfo.singleton.ShowHelpForKey(DlgRichDefine.sStrMessage10001);
            return true;
        }

        private bool BUT_Record_OnClick(IXUIButton button)
        {
            // 记录
            DlgRichRecord.singleton.SetVisible(true);
            return true;
        }

        private bool ListItem_OnClick(IXUIListItem item)
        {
            if (null == item)
            {
                return true;
            }
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            
            return true;
        }

        private bool Auto_OnClick(IXUICheckBox checkBox)
        {
            if (null == checkBox)
            {
                return true;
            }
            // Stores the new checkbox state in PlayerData, where the dice click and the buy
            // dialog's RefreshView read it.
            PlayerData.instance.SetAuto(checkBox.bChecked);
            return true;
        }

        // RichState
        private enum RichState
        {
            Idle,
            Rolling,
            Moving,
            Resolving
        }
    }
}
