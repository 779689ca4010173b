/*
 * Runs the friend-search dialog. A search tap sends a request unless a 10-second check against the
 * tick from PlayerRecordCache blocks it, and SetFriendInfos supplies the players to show.
 * OnRefresh draws up to three slots from FriendInfos, hiding entries that are missing or whose bib
 * is 0. A slot tap goes through _OnReqAddFriend, which checks that slot's tick in LastRequestTicks
 * before opening a confirmation box that holds the friend request (RoleRelation's MakeRelation). ShowDpad, run from Init, clears
 * those ticks.
 */
using System;
using System.Text;
using Platform;
using Core;
using App.Configuration;

namespace Game.UI
{
	public class DlgFriendSearch : DlgBase<DlgFriendSearch, DlgFriendSearchBehaviour>
	{        
        public override string fileName
        {
            get { return Localization.StringTable.CachedString2492(); }
        }
        public override int layer
        {
            get { return -1; }
        }
        const int SearchTargetCount = 3;           // 搜索目标数【写死】
        /// <summary>
        /// Milliseconds, compared with differences of Environment.TickCount, so 10000 is 10
        /// seconds; ClickInterval uses the same unit.
        /// </summary>
        const int SearchInterval = 10000;       // 搜索间隔
        const int ClickInterval = 10000;       // 点击间隔

        /// <summary>
        /// Starts empty, so until SetFriendInfos is called OnRefresh hides all three slots and
        /// every slot tap returns early.
        /// </summary>
        public B.PlayerInfo[] FriendInfos = new B.PlayerInfo[0];    // 目标列表
        /// <summary>
        /// Holds the Environment.TickCount of the last tap for each slot; 0 means no tap since
        /// ShowDpad last cleared the array.
        /// </summary>
        public int[] LastRequestTicks = new int[SearchTargetCount];   // 最后点击时间
        
		public override void Init()
		{
            ShowDpad();
        }
        public override void Reset()
        {
        }
		public override void RegisterEvent()
		{
            // Slot buttons 01 to 03 feed indexes 0 to 2, the same indexes used in FriendInfos and
            // LastRequestTicks.
            base.GetBehaviour().m_ImageButton_Search.RegisterClickEventHandler(_onSearchButtonClick);
            base.GetBehaviour().m_ImageButton_Friend01.RegisterClickEventHandler(_onTargetClick0);
            base.GetBehaviour().m_ImageButton_Friend02.RegisterClickEventHandler(_onTargetClick1);
            base.GetBehaviour().m_ImageButton_Friend03.RegisterClickEventHandler(_onTargetClick2);
        }
        protected override void OnShow()
        {
            Refresh();
        }
        // ==================== 按钮回调 ====================
        private bool _onSearchButtonClick(Game.UI.UICommon.IXUIButton btn)
        {
            // The tick comes from PlayerRecordCache, not from this class, and this handler never
            // writes it; a value of 0 or less skips the throttle.
            int last_click_time = App.Tiles.PlayerRecordCache.Instance().GetLastSearchTick();
            // Example: a value of 50000 with now at 57000 gives 7000, within 10000, so only the
            // fly text shows; at 61000 the gap is 11000 and the request goes out.
            if (last_click_time > 0 && Environment.TickCount - last_click_time <= SearchInterval)
            {
                string infotemp = string.Format(TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2493()));
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(infotemp);
                return true;
            }

            App.Messages.FriendSearchRequest sgFriendSearchReq = new App.Messages.FriendSearchRequest();
            Flags.NetworkManager.GetInstance().GetConnection().SendMessage(sgFriendSearchReq);
            return true;
        }
        private bool _onTargetClick0(Game.UI.UICommon.IXUIButton btn)
        {
            _OnReqAddFriend(0);
            return true;
        }
        private bool _onTargetClick1(Game.UI.UICommon.IXUIButton btn)
        {
            _OnReqAddFriend(1);
            return true;
        }
        private bool _onTargetClick2(Game.UI.UICommon.IXUIButton btn)
        {
            _OnReqAddFriend(2);
            return true;
        }
        // ==================== 处理消息 ====================
        void _OnReqAddFriend(int _index)
        {
            // Skips an index past the end of FriendInfos, or a player whose bib is 0. This is the
            // same rule OnRefresh uses to hide a slot, so hidden slots do nothing and their tick
            // is left as is.
            if (FriendInfos.Length - 1 < _index || FriendInfos[_index].bib == 0)
                return;

            // Both branches build the same confirmation. The first tap on a slot skips the time
            // check, and later taps must be more than ClickInterval apart.
            if (LastRequestTicks[_index] == 0)
            {
                client.protocol.PtcC2GReq_MakeRelation req = new client.protocol.PtcC2GReq_MakeRelation { m_dwPlayerID = FriendInfos[_index].bib, m_wMkaeType = (ushort)client.protocol.ERelationType.ERELATIONTYPE_FRIEND };
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.A(string.Format(TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2466()), Encoding.UTF8.GetString(FriendInfos[_index].bic)), TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2467()), req);
            }
            else
            {
                if (Environment.TickCount - LastRequestTicks[_index] <= ClickInterval)
                {
                    string infotemp = string.Format(TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2494()));
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(infotemp);
                }
                else
                {
                    client.protocol.PtcC2GReq_MakeRelation req = new client.protocol.PtcC2GReq_MakeRelation { m_dwPlayerID = FriendInfos[_index].bib, m_wMkaeType = (ushort)client.protocol.ERelationType.ERELATIONTYPE_FRIEND };
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.A(string.Format(TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2466()), Encoding.UTF8.GetString(FriendInfos[_index].bic)), TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2467()), req);
                }
            }
            // Runs after either branch, so a blocked tap also restarts the wait. With taps at
            // 20000, 25000 and 32000, the first opens the box and the other two are blocked,
            // because each gap (5000, then 7000) is measured from the tap before.
            LastRequestTicks[_index] = Environment.TickCount;
        }

        /// <summary>
        /// Keeps the caller's array as given without redrawing, so the slots change on the next
        /// OnRefresh; a null array would make the Length checks throw.
        /// </summary>
        public void SetFriendInfos(B.PlayerInfo[] _targets)
        {
            FriendInfos = _targets;            
        }

        /// <summary>
        /// Gathers the five display widgets of each slot into parallel arrays indexed 0 to 2, so
        /// slot i reads FriendInfos[i]; entries past index 2 are never shown.
        /// </summary>
        protected override void OnRefresh()
        {
            Game.UI.UICommon.IXUIPicture[] tex_heads = new Game.UI.UICommon.IXUIPicture[3] { base.GetBehaviour().m_Texture_Head01, base.GetBehaviour().m_Texture_Head02, base.GetBehaviour().m_Texture_Head03 };
            Game.UI.UICommon.IXUILabel[] tex_names = new Game.UI.UICommon.IXUILabel[3] { base.GetBehaviour().m_Label_Name01, base.GetBehaviour().m_Label_Name02, base.GetBehaviour().m_Label_Name03 };
            Game.UI.UICommon.IXUILabel[] tex_levels = new Game.UI.UICommon.IXUILabel[3] { base.GetBehaviour().m_Label_Level01, base.GetBehaviour().m_Label_Level02, base.GetBehaviour().m_Label_Level03 };
            Game.UI.UICommon.IXUILabel[] tex_vips = new Game.UI.UICommon.IXUILabel[3] { base.GetBehaviour().m_Label_Vip01, base.GetBehaviour().m_Label_Vip02, base.GetBehaviour().m_Label_Vip03 };
            Game.UI.UICommon.IXUILabel[] tex_fights = new Game.UI.UICommon.IXUILabel[3] { base.GetBehaviour().m_Label_Fighting01, base.GetBehaviour().m_Label_Fighting02, base.GetBehaviour().m_Label_Fighting03 };

            for (int i = 0; i < 3; i++)
            {
                // A missing entry or a bib of 0 hides all five display widgets of the slot,
                // including values left from an earlier refresh; the slot button is not touched.
                if (i >= FriendInfos.Length || FriendInfos[i].bib == 0)
                {
                    tex_heads[i].SetVisible(false);
                    tex_names[i].SetVisible(false);
                    tex_levels[i].SetVisible(false);
                    tex_vips[i].SetVisible(false);
                    tex_fights[i].SetVisible(false);
                }
                else
                {
                    tex_heads[i].SetVisible(true);
                    tex_names[i].SetVisible(true);
                    tex_levels[i].SetVisible(true);
                    tex_vips[i].SetVisible(true);
                    tex_fights[i].SetVisible(true);
                    tex_heads[i].SetTexture(AttributeFormatter.del[FriendInfos[i].bid, FriendInfos[i].bie]);
                    string _name = Encoding.UTF8.GetString(FriendInfos[i].bic);
                    tex_names[i].SetText(_name);
                    string _level = string.Format(Localization.StringTable.ResourceString36(), FriendInfos[i].bif);
                    tex_levels[i].SetText(_level);

                    string _vip;
                    // A positive B is formatted like level and power; 0 or less shows a fixed
                    // localized text instead.
                    if (FriendInfos[i].B > 0)
                    {
                        _vip = string.Format(Localization.StringTable.ResourceString36(), FriendInfos[i].B);
                        tex_vips[i].SetText(_vip);
                    }
                    else
                    {
                        _vip = TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2486());
                        tex_vips[i].SetText(_vip);
                    }
                    string _fight = string.Format(Localization.StringTable.ResourceString36(), FriendInfos[i].big);
                    tex_fights[i].SetText(_fight);
                }
            }
        }

        /// <summary>
        /// Zeroes every entry of LastRequestTicks, so the next tap on each slot opens the
        /// confirmation without a time check; it touches no widget.
        /// </summary>
        public void ShowDpad()
        {
            for (int i = 0; i < SearchTargetCount; ++i)
                LastRequestTicks[i] = 0;
        }
	}
}
