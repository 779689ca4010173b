/*
 * Shows a ship's exploration attributes in a paged list that switches between a short basic view
 * and a longer detail view. Every open goes through OpenWithMode, which clears the previous data,
 * copies the entry list and calls BuildDetails. BuildDetails writes the detail lines directly.
 * Through InitScenicSpotAttrData it also sums the ship's three values and each found spot's
 * attributes into a dictionary, and the basic lines are made from that. OnRefresh then sets the OK
 * button by open type, updates the page indicator and fills the list with the current five-line
 * page of whichever view the checkbox selects. Closing empties every list and sets the page back
 * to -1.
 */
using System;
using System.Collections.Generic;

using App.Configuration;
using App.Tiles;
using Flags;
using Game.UI.UICommon;
using Gameplay;
using Localization;
using Models;

using UnityEngine;

namespace Game.UI
{
    public class DlgShipExplorationRoleAttr : DlgBase<DlgShipExplorationRoleAttr, DlgShipExplorationRoleAttrBehaviour>
    {
        /// <summary>
        /// 打开对话框的枚举，View代表非交易路线，Confirm代表交易路线，Assign代表查看别人信息
        /// </summary>
        public enum eOpenType : int
        {
            /// <summary>
            /// 仅查看，不显示确定按钮
            /// </summary>
            View = 0,
            /// <summary>
            /// 交易路线，到达目的地时可开始交易任务
            /// </summary>
            Confirm = 1,
            /// <summary>
            /// 查看别人的探险风景信息
            /// </summary>
            Assign = 2,
        }

        //每页显示的条数
        private const int PageNum = 5;

        #region 界面控件对象
        //标记各页控件状态
        private bool m_IsDetailOn = false;
        //打开对话框的类型，View代表非交易路线，Confirm代表交易路线，Assign代表查看别人信息
        private eOpenType m_OpenType;
        //查看别人信息时的玩家Id
        private uint m_PlayerId;
        //第几页
        private int m_page = -1;
        //移动速度，电子罗盘，探测强度
        private int m_MobileSpeed;
        /// <summary>
        /// These hold the values as passed in. BuildDetails and InitScenicSpotAttrData divide them
        /// before use (speed by 6, compass by 24, detection by 1.2) and truncate the result to an
        /// int.
        /// </summary>
        private int m_ElectronicCompass;
        private int m_DetectionIntensity;
        //船只探险信息
        private List<ExplorationEntry> m_ShipExplorationInfo = new List<ExplorationEntry>();
        //景点信息
        private List<BattleMemberData> m_ScenicSpotList = new List<BattleMemberData>();
        //查看详细信息
        private List<string> m_ScenicSpotDetailInfo = new List<string>();
        //查看基础信息
        private List<string> m_ScenicSpotBasicInfo = new List<string>();
        //景点属性
        private Dictionary<string, float> m_ScenicSpotAttribute = new Dictionary<string, float>();

        #region Property
        public override string fileName
        {
            get
            {
                return StringTable.DlgFileName();
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Only the checkbox, the page arrows and the close button are bound here; the OK button's
        /// handler depends on the open type and is attached in OnRefresh.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Checkbox_Detail.RegisterOnCheckEventHandler(OnCheckBoxCheck);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftButtonClick);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightButtonClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseButtonClick);
        }

        /// <summary>
        /// 打开非交易路线界面
        /// </summary>
        /// <param name="MobileSpeed">船只移动速度</param>
        /// <param name="ElectronicCompass">船只电子罗盘加值</param>
        /// <param name="DetectionIntensity">船只探测强度</param>
        /// <param name="ShipExplorationInfo">船只探险信息</param>
        public void Open(int MobileSpeed, int ElectronicCompass, int DetectionIntensity, List<ExplorationEntry> ShipExplorationInfo)
        {
            // This overload always opens in View mode, so the OK button stays hidden.
            OpenWithMode(MobileSpeed, ElectronicCompass, DetectionIntensity, ShipExplorationInfo, eOpenType.View);
        }

        // The fleet's skill list as the server sends it, one entry per skill (id and level).
        public void Open(int MobileSpeed, int ElectronicCompass, int DetectionIntensity, List<Game.Msg.ExpeditionMonsterSkill> skills)
        {
            List<ExplorationEntry> entries = new List<ExplorationEntry>();
            foreach (Game.Msg.ExpeditionMonsterSkill skill in skills)
            {
                ExplorationEntry entry = new ExplorationEntry();
                // The skill id becomes TypeBig and the level becomes TypeSmall, the two keys
                // BuildDetails passes to GetExplorationById; the same values are also kept in
                // skillId and level.
                entry.skillId = entry.TypeBig = skill.m_usSkillId;
                entry.level = entry.TypeSmall = skill.m_btSkillLevel;
                entries.Add(entry);
            }
            Open(MobileSpeed, ElectronicCompass, DetectionIntensity, entries);
        }

        /// <summary>
        /// 打开查看别人信息界面
        /// </summary>
        /// <param name="MobileSpeed">船只移动速度</param>
        /// <param name="ElectronicCompass">船只电子罗盘加值</param>
        /// <param name="DetectionIntensity">船只探测强度</param>
        /// <param name="ShipExplorationInfo">船只探险信息</param>
        /// <param name="PlayerId">要查看信息的玩家ID</param>
        public void OpenForTarget(int MobileSpeed, int ElectronicCompass, int DetectionIntensity, List<ExplorationEntry> ShipExplorationInfo, uint PlayerId)
        {
            // The id is stored before opening because OnSeePlayerInfoButtonClick reads it later.
            // It is set only here, so calling OpenWithMode directly in Assign mode reuses the last
            // id stored.
            m_PlayerId = PlayerId;
            OpenWithMode(MobileSpeed, ElectronicCompass, DetectionIntensity, ShipExplorationInfo, eOpenType.Assign);
        }

        /// <summary>
        /// 按指定类型打开界面
        /// </summary>
        /// <param name="MobileSpeed">船只移动速度</param>
        /// <param name="ElectronicCompass">船只电子罗盘加值</param>
        /// <param name="DetectionIntensity">船只探测强度</param>
        /// <param name="ShipExplorationInfo">船只探险信息</param>
        /// <param name="eType">打开类型</param>
        public void OpenWithMode(int MobileSpeed, int ElectronicCompass, int DetectionIntensity, List<ExplorationEntry> ShipExplorationInfo, eOpenType eType)
        {
            // A null list returns before anything is cleared, so the dialog keeps its previous
            // data and visibility.
            if (ShipExplorationInfo == null)
                return;

            // ClearList must run before BuildDetails because BuildDetails only appends to the
            // lists and the dictionary; without it, lines from the previous open would remain.
            ClearList();

            // The caller's list is copied, so ClearList on the next open or on close empties only
            // the dialog's own copy.
            m_ShipExplorationInfo = new List<ExplorationEntry>(ShipExplorationInfo);

            m_OpenType = eType;
            //移动速度，电子罗盘，探测强度
            m_MobileSpeed = MobileSpeed;
            m_ElectronicCompass = ElectronicCompass;
            m_DetectionIntensity = DetectionIntensity;
            //从第一页开始显示
            m_page = 0;

            BuildDetails();

            // A dialog that is already open is only redrawn with _Update and keeps its current
            // detail or basic choice; otherwise it is made visible.
            if (IsVisible())
            {
                _Update();
            }
            else
            {
                SetVisible(true);
            }
        }

        #region InitData
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        public void BuildDetails()
        {
            // The detail list always starts with three ship lines in the order speed, compass,
            // detection, then one line per entry whose lookup succeeds. Each ship line shows the
            // raw value and a derived value truncated to an int: speed 100 gives 100/6 = 16.67,
            // shown as 16; compass 50 gives 2; detection 100 gives 83.
            if (m_ShipExplorationInfo == null)
                return;
            //填充三个属性值
            m_ScenicSpotDetailInfo.Add(string.Format(StringTable.AttrLineFormat(),
                NetworkManager.Instance().GetText(StringTable.AttrCategoryKey()),
                NetworkManager.Instance().GetText(StringTable.MobileSpeedKey()),
                m_MobileSpeed,
                StringTable.UnitText(),
                NetworkManager.Instance().GetText(StringTable.MobileSpeedRemarkKey()),
                (int)(m_MobileSpeed * 1f / 6f)));

            m_ScenicSpotDetailInfo.Add(string.Format(StringTable.AttrLineFormat(),
                NetworkManager.Instance().GetText(StringTable.AttrCategoryKey()),
                NetworkManager.Instance().GetText(StringTable.ElectronicCompassKey()),
                m_ElectronicCompass,
                StringTable.UnitText(),
                NetworkManager.Instance().GetText(StringTable.ElectronicCompassRemarkKey()),
                (int)(m_ElectronicCompass * 1f / 24f)));

            m_ScenicSpotDetailInfo.Add(string.Format(StringTable.AttrLineFormat(),
                NetworkManager.Instance().GetText(StringTable.AttrCategoryKey()),
                NetworkManager.Instance().GetText(StringTable.DetectionIntensityKey()),
                m_DetectionIntensity,
                StringTable.UnitText(),
                NetworkManager.Instance().GetText(StringTable.DetectionIntensityRemarkKey()),
                (int)(m_DetectionIntensity * 1f / 1.2f)));

            //添加景点信息
            BattleMemberData tmpSpotInfo = null;
            // Null entries and entries with no matching record are skipped, so m_ScenicSpotList
            // and the detail lines can be shorter than the input. m_ScenicSpotList keeps the found
            // records in input order for the attribute sums.
            foreach (ExplorationEntry tmpShipInfo in m_ShipExplorationInfo)
            {
                if (tmpShipInfo != null)
                {
                    //通过id组合获取ID
                    tmpSpotInfo = ShipManager.Instance().GetExplorationById(tmpShipInfo.TypeBig, tmpShipInfo.TypeSmall);
                    //对象存在
                    if (tmpSpotInfo != null)
                    {
                        m_ScenicSpotList.Add(tmpSpotInfo);
                        //添加详细信息
                        m_ScenicSpotDetailInfo.Add(GetScenicSpotDetailText(tmpSpotInfo));
                    }
                }
            }

            // The basic view is built last because it sums attributes from m_ScenicSpotList, which
            // the loop above has just filled.
            InitScenicSpotAttrData();
        }

        /// <summary>
        /// Builds one detail line: a title from the record's name and description, then one
        /// formatted pair per added attribute. AddAttribute and AddAttributeValue are read at the
        /// same index, so the value list must have at least as many entries as the id list.
        /// </summary>
        private string GetScenicSpotDetailText(BattleMemberData ExplorationInfo)
        {
            //当前地点信息
            string tmpScenicSpotInfo = string.Format(StringTable.SpotTitleFormat(), ExplorationInfo.Name, ExplorationInfo.Description);

            //当前地点的属性信息
            for (int j = 0; j < ExplorationInfo.AddAttribute.Count; j++)
            {
                // Ids equal to this table string are skipped here and also in the sums of
                // InitScenicSpotAttrData.
                if (ExplorationInfo.AddAttribute[j] == StringTable.GetString1055())
                    continue;
                string attrname = AttributeFormatter.GetAttrNameById(ExplorationInfo.AddAttribute[j]);
                //获取属性
                float attrvalue = ExplorationInfo.AddAttributeValue[j];
                //是否是百分比属性
                string strvalue = attrvalue.ToString();
                // The plain text is taken before IsValidAttr may change attrvalue through ref, so
                // the changed value shows only for ratio attributes, through the ratio format.
                AttributeFormatter.IsValidAttr(ExplorationInfo.AddAttribute[j], ref attrvalue);
                if (AttributeFormatter.IsRatio(ExplorationInfo.AddAttribute[j]))
                {
                    strvalue = String.Format(StringTable.ResourceString191(), attrvalue);
                }

                tmpScenicSpotInfo += string.Format(StringTable.SpotAttrFormat(), attrname, strvalue);
            }
            return tmpScenicSpotInfo;
        }

        /// <summary>
        /// 填充探险风景属性对象
        /// </summary>
        private void InitScenicSpotAttrData()
        {
            // The dictionary is seeded with the ship's three derived values before spot attributes
            // are added, so a spot bonus on the same id adds to the ship value. For example, speed
            // 100 seeds 16, and a spot adding 5 to that id gives 21. Region 1 stores speed under
            // MoveSpeedAttrId and any other region under MoveSpeedDoneAttrId; the same choice is
            // made again when the line is read back below.
            if (GameContext.GetLocalPlayer().GetCurRegion() == 1)
            {
                m_ScenicSpotAttribute[StringTable.MoveSpeedAttrId()] = (int)(m_MobileSpeed * 1f / 6f);
            }
            else
            {
                m_ScenicSpotAttribute[StringTable.MoveSpeedDoneAttrId()] = (int)(m_MobileSpeed * 1f / 6f);
            }

            // The derived compass value is stored under two ids, so two of the pairs below start
            // from the same number.
            m_ScenicSpotAttribute[StringTable.ElectronicCompassAttrId()] = (int)(m_ElectronicCompass * 1f / 24f);

            m_ScenicSpotAttribute[StringTable.CompassBonusAttrId()] = (int)(m_ElectronicCompass * 1f / 24f);

            m_ScenicSpotAttribute[StringTable.DetectionIntensityAttrId()] = (int)(m_DetectionIntensity * 1f / 1.2f);

            //遍历景点属性，给属性字典添加其值
            foreach (BattleMemberData tmpSpotInfo in m_ScenicSpotList)
            {
                // Ids repeated across spots or within one spot are summed; a first occurrence
                // creates the key.
                for (int i = 0; i < tmpSpotInfo.AddAttribute.Count; i++)
                {
                    if (tmpSpotInfo.AddAttribute[i] == StringTable.GetString1055())
                        continue;

                    if (m_ScenicSpotAttribute.ContainsKey(tmpSpotInfo.AddAttribute[i]))
                    {
                        m_ScenicSpotAttribute[tmpSpotInfo.AddAttribute[i]] += tmpSpotInfo.AddAttributeValue[i];
                    }
                    else
                    {
                        m_ScenicSpotAttribute[tmpSpotInfo.AddAttribute[i]] = tmpSpotInfo.AddAttributeValue[i];
                    }
                }
            }

            //获取船只三项属性的值以，后放到数组
            if (GameContext.GetLocalPlayer().GetCurRegion() == 1)
            {
                // The calls below set the order of the basic lines: speed first, then three pairs
                // that each join a ship id with a second id on one line, then six single
                // attributes. A summed attribute not named here never reaches the basic view,
                // though it still appears in the detail view.
                GetScenicSpotAttribute(StringTable.MoveSpeedAttrId());
            }
            else
            {
                GetScenicSpotAttribute(StringTable.MoveSpeedDoneAttrId());
            }
            GetScenicSpotAttribute(StringTable.ElectronicCompassAttrId(), StringTable.ResourceString168());
            GetScenicSpotAttribute(StringTable.CompassBonusAttrId(), StringTable.ResourceString169());
            GetScenicSpotAttribute(StringTable.DetectionIntensityAttrId(), StringTable.ResourceString170());

            GetScenicSpotAttribute(StringTable.ResourceString160());
            GetScenicSpotAttribute(StringTable.ExtraAttrId1());
            GetScenicSpotAttribute(StringTable.ExtraAttrId2());
            GetScenicSpotAttribute(StringTable.ExtraAttrId3());
            GetScenicSpotAttribute(StringTable.ExtraAttrId4());
            GetScenicSpotAttribute(StringTable.ExtraAttrId5());
        }

        /// <summary>
        /// Adds at most one basic line for id, since dictionary keys are unique and the scan breaks
        /// on the match. The two speed ids always give a line, even at zero; any other id needs a
        /// positive sum, and an id missing from the dictionary adds nothing.
        /// </summary>
        private void GetScenicSpotAttribute(string id)
        {
            //遍历景点属性字段
            foreach (KeyValuePair<string, float> attribute in m_ScenicSpotAttribute)
            {
                if (attribute.Key == id)
                {
                    float attrvalue = attribute.Value;
                    if (id == StringTable.MoveSpeedAttrId() || id == StringTable.MoveSpeedDoneAttrId() || attrvalue > 0)
                    {
                        //拼接字符串
                        string strvalue = attrvalue.ToString();
                        AttributeFormatter.IsValidAttr(attribute.Key, ref attrvalue);
                        if (AttributeFormatter.IsRatio(attribute.Key))
                        {
                            strvalue = String.Format(StringTable.ResourceString191(), attrvalue);
                        }
                        m_ScenicSpotBasicInfo.Add(string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrNameById(attribute.Key), strvalue));
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Joins id and id2 into one basic line. The first part is built whenever id is present if
        /// id is one of the three ship ids, and otherwise only when its sum is positive. The second
        /// part is built only when id2's sum is positive. Both parts give a combined line, the
        /// first alone gives a single line, and a second part without a first is dropped. For
        /// example, compass 48 seeds 2 under id; if id2 sums to 0, only the id line is added.
        /// </summary>
        private void GetScenicSpotAttribute(string id, string id2)
        {
            string text = string.Empty;
            string text2 = string.Empty;
            foreach (KeyValuePair<string, float> attribute in m_ScenicSpotAttribute)//遍历景点属性字段
            {
                if (attribute.Key == id)
                {
                    float attrvalue = attribute.Value;
                    if (id == StringTable.ElectronicCompassAttrId() || id == StringTable.CompassBonusAttrId()
                        || id == StringTable.DetectionIntensityAttrId() || attrvalue > 0)
                    {
                        //拼接字符串
                        string strvalue = attrvalue.ToString();
                        AttributeFormatter.IsValidAttr(attribute.Key, ref attrvalue);
                        if (AttributeFormatter.IsRatio(attribute.Key))
                        {
                            strvalue = String.Format(StringTable.ResourceString191(), attrvalue);
                        }
                        text = string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrNameById(attribute.Key), strvalue);
                    }
                }
                else if (attribute.Key == id2 && attribute.Value > 0)
                {
                    float attrvalue = attribute.Value;
                    string strvalue3 = attrvalue.ToString();
                    AttributeFormatter.IsValidAttr(attribute.Key, ref attrvalue);
                    if (AttributeFormatter.IsRatio(attribute.Key))
                    {
                        strvalue3 = String.Format(StringTable.ResourceString191(), attrvalue);
                    }
                    text2 = string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrNameById(attribute.Key), strvalue3);

                }
            }

            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2))
            {
                m_ScenicSpotBasicInfo.Add(string.Format(StringTable.AttrPairFormat(), text, text2));
            }
            else if (!string.IsNullOrEmpty(text))
            {
                m_ScenicSpotBasicInfo.Add(string.Format(StringTable.ResourceString36(), text));
            }
        }
        #endregion

        /// <summary>
        /// Every show starts in the basic view, with the checkbox unticked and its caption set to
        /// match, before the content is drawn.
        /// </summary>
        protected override void OnShow()
        {
            m_IsDetailOn = false;

            uiBehaviour.m_Checkbox_Detail.bChecked = m_IsDetailOn;//取消详细属性勾选
            uiBehaviour.m_Checkbox_Detail.SetCaption(NetworkManager.Instance().GetText(StringTable.ShowBasicAttributeKey()));

            _Update();
        }

        /// <summary>
        /// Redraws the OK button, the page indicator and the list from m_OpenType, m_page and
        /// m_IsDetailOn.
        /// </summary>
        protected override void OnRefresh()
        {
            switch (m_OpenType)
            {
                case eOpenType.View:
                    {
                        uiBehaviour.m_Button_OK.SetVisible(false);
                        break;
                    }
                case eOpenType.Confirm:
                    {
                        // The OK button is shown only in this trade state. Otherwise it is hidden.
                        if (ShipManager.Instance().GetTradeState() == Rating.Second)
                        {
                            uiBehaviour.m_Button_OK.SetVisible(true);
                            uiBehaviour.m_Button_OK.SetCaption(NetworkManager.Instance().GetText(StringTable.BeginTradeKey()));
                            // The handler is registered here, not in RegisterEvent, so that the
                            // same button can call OnSeePlayerInfoButtonClick in Assign mode.
                            uiBehaviour.m_Button_OK.RegisterClickEventHandler(OnOKButtonClick);
                        }
                        else
                        {
                            uiBehaviour.m_Button_OK.SetVisible(false);
                        }
                        break;
                    }
                case eOpenType.Assign:
                    {
                        uiBehaviour.m_Button_OK.SetVisible(true);
                        uiBehaviour.m_Button_OK.SetCaption(NetworkManager.Instance().GetText(StringTable.SeePlayerInfoKey()));
                        uiBehaviour.m_Button_OK.RegisterClickEventHandler(OnSeePlayerInfoButtonClick);
                        break;
                    }
            }

            //设置页面
            if (GetTotalPage() == 1)
            {
                // With exactly one page, the arrows and the page label are hidden. The label shows
                // a 1-based number, so m_page 1 of 3 pages reads as page 2 of 3.
                uiBehaviour.m_Group_Page.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Group_Page.SetVisible(true);
                uiBehaviour.m_Label_Page.SetText(string.Format(StringTable.PageTextFormat(), m_page + 1, GetTotalPage()));
            }
            //清除列表
            uiBehaviour.m_List_Attribute.Clear();

            // Only the slice for m_page is drawn, at most five lines.
            List<string> tmpattribute = GetCurPageAttribute();

            foreach (string attr in tmpattribute)
            {
                IXUIListItem tmpListItem = uiBehaviour.m_List_Attribute.AddListItem();

                if (tmpListItem != null)
                {
                    // The detail view shows each line as it is; the basic view puts an icon text
                    // before each line through IconTextFormat.
                    if (m_IsDetailOn)
                    {
                        tmpListItem.SetText(StringTable.AttributeItemName(), attr);
                    }
                    else
                    {
                        tmpListItem.SetText(StringTable.AttributeItemName(), string.Format(StringTable.IconTextFormat(), StringTable.IconText(), attr));
                    }
                }
            }
            uiBehaviour.m_List_Attribute.Reposition();
        }

        #region ExtraUIBind
        /// <summary>
        /// 切换基础属性和详细属性
        /// </summary>
        /// <param name="iChecked"></param>
        /// <returns></returns>
        private bool OnCheckBoxCheck(IXUICheckBox iChecked)
        {
            // The page index is reset when the view is toggled, so it never points past the last
            // page of the shorter list.
            m_IsDetailOn = iChecked.bChecked;
            m_page = 0;

            // The caption follows the new state: the detail caption when ticked and the basic
            // caption when not.
            iChecked.SetCaption(NetworkManager.Instance().GetText(m_IsDetailOn ? StringTable.ShowDetailAttributeKey() : StringTable.ShowBasicAttributeKey()));

            _Update();

            return true;
        }

        /// <summary>
        /// 点击向左按钮
        /// </summary>
        /// <param name="iButton"></param>
        /// <returns></returns>
        private bool OnLeftButtonClick(IXUIButton iButton)
        {
            // Does nothing on the first page. The label is updated before _Update, showing m_page
            // + 1.
            if (m_page > 0)
            {
                m_page--;
                uiBehaviour.m_Label_Page.SetText(string.Format(StringTable.PageTextFormat(), m_page + 1, GetTotalPage()));
                _Update();
            }

            return true;
        }

        /// <summary>
        /// 点击向右按钮
        /// </summary>
        /// <param name="iButton"></param>
        /// <returns></returns>
        private bool OnRightButtonClick(IXUIButton iButton)
        {
            // The last index is the page total minus one; 12 basic lines give 3 pages, so this
            // arrow stops at index 2.
            if (m_page < GetTotalPage() - 1)
            {
                m_page++;
                uiBehaviour.m_Label_Page.SetText(string.Format(StringTable.PageTextFormat(), m_page + 1, GetTotalPage()));
                _Update();
            }

            return true;
        }

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        /// <param name="iButton"></param>
        /// <returns></returns>
        private bool OnCloseButtonClick(IXUIButton iButton)
        {
            // Closing this dialog also hides DlgShipExploration if it is shown.
            if (DlgShipExploration.singleton.IsVisible())
            {
                DlgShipExploration.singleton.SetVisible(false);
            }
            // m_page goes back to -1, its value before the first open; OpenWithMode sets it to 0
            // again.
            m_page = -1;

            ClearList();
            SetVisible(false);

            return true;
        }

        /// <summary>
        /// Runs on every open and on close, so each open starts from empty collections.
        /// </summary>
        private void ClearList()
        {
            //清除其他相关数据
            m_ShipExplorationInfo.Clear();
            m_ScenicSpotList.Clear();
            m_ScenicSpotDetailInfo.Clear();
            m_ScenicSpotBasicInfo.Clear();
            m_ScenicSpotAttribute.Clear();
        }

        /// <summary>
        /// 开始交易任务对话框显示交易路线
        /// </summary>
        /// <param name="iButton"></param>
        /// <returns></returns>
        private bool OnOKButtonClick(IXUIButton iButton)
        {
            // Hides this dialog and the main dialog, then switches the ship's action mode to
            // Destination.
            SetVisible(false);

            DlgMain.singleton.SetVisible(false);

            ShipManager.Instance().SetActionMode(ActionMode.Destination);

            return true;
        }

        private bool OnSeePlayerInfoButtonClick(IXUIButton iButton)
        {
            // Uses the m_PlayerId stored by OpenForTarget; this dialog and DlgSeePlayer are hidden
            // before the request is sent.
            SetVisible(false);

            DlgSeePlayer.singleton.SetVisible(false);

            //请求查看对应ID的玩家信息
            PlayerManager.Instance.ReqSeeInfoByPlayId(m_PlayerId);

            return true;
        }

        /// <summary>
        /// 根据标志获取显示详细或者基本属性描述
        /// </summary>
        /// <returns></returns>
        private string WhichConstituteAttribute()
        {
            // Returns the caption for the view not currently shown: the basic caption while detail
            // is on, and the detail caption otherwise.
            if (m_IsDetailOn)
            {
                return NetworkManager.Instance().GetText(StringTable.ShowBasicAttributeKey());
            }
            else
            {
                return NetworkManager.Instance().GetText(StringTable.ShowDetailAttributeKey());
            }
        }

        /// <summary>
        /// 根据标志获取显示详细或者基本属性列表
        /// </summary>
        /// <returns></returns>
        private List<string> WhichConstituteList()
        {
            // Returns the dialog's own list rather than a copy, so a single-page result in
            // GetCurPageAttribute is this same list.
            if (m_IsDetailOn)
            {
                return m_ScenicSpotDetailInfo;
            }
            else
            {
                return m_ScenicSpotBasicInfo;
            }
        }

        /// <summary>
        /// 获取当前页的属性列表
        /// </summary>
        /// <returns></returns>
        private List<string> GetCurPageAttribute()
        {
            // Returns the slice for m_page. With 12 lines, pages 0 and 1 take GetRange(0, 5) and
            // GetRange(5, 5), and the last page 2 takes GetRange(10, 2). A single page is returned
            // whole. An empty list, or an m_page outside 0 to total-1 such as -1 after close,
            // gives an empty result. The literal 5 here and in GetTotalPage equals PageNum, and
            // all three must stay in step.
            List<string> tmptext = new List<string>();

            if (!(WhichConstituteList().Count > 0))
                return tmptext;

            int TotalPage = GetTotalPage();

            if (TotalPage == 1)
            {
                tmptext = WhichConstituteList();
            }
            else if (m_page >= 0 && m_page < TotalPage - 1)
            {
                tmptext = WhichConstituteList().GetRange(m_page * 5, 5);
            }
            else if (m_page == TotalPage - 1)
            {
                tmptext = WhichConstituteList().GetRange(m_page * 5, WhichConstituteList().Count - m_page * 5);
            }
            return tmptext;
        }

        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <returns></returns>
        private int GetTotalPage()
        {
            if (WhichConstituteList() == null)
                return 0;
            // Rounds up: 12 lines give ceil(2.4) = 3 pages, and an empty list gives 0.
            return Mathf.CeilToInt(WhichConstituteList().Count * 1.0f / 5);
        }
        #endregion
    }
}
