/*
 * Warns before entering a dungeon when the player's power is low. The caller sets LeastPower and
 * RecommendedPower before showing. OnShow refreshes, comparing the player's power attribute
 * against them to choose the labels and which buttons appear. Go sends an enter request for the
 * dungeon id held in Local and switches the UI group. The power buttons hide the dungeon screens
 * and open DlgBraveLevel.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgEctypePower : DlgBase<DlgEctypePower, DlgEctypePowerBehaviour>
    {
        /// <summary>
        /// Consulted only when power is at least LeastPower.
        /// </summary>
        public int RecommendedPower
        {
            get;
            set;
        }
        public int LeastPower
        {
            get;
            set;
        }
        public override string fileName
        {
            get { return "DlgEctypePower.UI"; }
        }
        public override void Init()
        {
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_Button_Go.RegisterClickEventHandler(OnButtonGoClick);
            uiBehaviour.m_Button_Power.RegisterClickEventHandler(OnButtonPowerClick);
            // Both power buttons share one handler. RefreshImplement shows Power1 in the
            // below-minimum case and Power in the below-recommended case.
            uiBehaviour.m_Button_Power1.RegisterClickEventHandler(OnButtonPowerClick);
        }
        protected override void OnShow()
        {
            Refresh();
        }
        protected override void RefreshImplement()
        {
            // The attribute is uint and the thresholds are int, so C# compares them as long. A
            // negative threshold therefore never triggers its branch.
            uint power = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower);
            // Below the minimum, Go is hidden, so the player can only go train. For example, with
            // LeastPower 5000 and power 4200, the labels read 5000 and 4200.
            if (power < LeastPower)
            {
                uiBehaviour.m_Label_RecommdenPower1.SetText(LocalString.Instance.Get("LocalName_Ectype_EntryLeastPowerText"));
                uiBehaviour.m_Label_RecommdenPower.SetText(LeastPower.ToString());
                uiBehaviour.m_Label_MyPower.SetText(power.ToString());
                uiBehaviour.m_Label_Text1.SetText(LocalString.Instance.Get("LocalName_Ectype_ErrorPowerText"));
                uiBehaviour.m_Button_Go.SetVisible(false);
                uiBehaviour.m_Button_Power.SetVisible(false);
                uiBehaviour.m_Button_Power1.SetVisible(true);
            }
            else if (power < RecommendedPower)
            {
                // Between the minimum and the recommended level, the player may still enter or go
                // train. If power reaches RecommendedPower, neither branch runs, and labels and
                // buttons keep whatever the previous refresh set.
                uiBehaviour.m_Label_RecommdenPower1.SetText(LocalString.Instance.Get("LocalName_Ectype_EntryRecommendedPowerText"));
                uiBehaviour.m_Label_RecommdenPower.SetText(RecommendedPower.ToString());
                uiBehaviour.m_Label_MyPower.SetText(power.ToString());
                uiBehaviour.m_Label_Text1.SetText(LocalString.Instance.Get("LocalName_Ectype_ErrorPowerUpText"));
                uiBehaviour.m_Button_Go.SetVisible(true);
                uiBehaviour.m_Button_Power.SetVisible(true);
                uiBehaviour.m_Button_Power1.SetVisible(false);
            }
        }

        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }
        private bool OnButtonGoClick(IXUIButton uiButton)
        {
            // The dungeon data is looked up only to check UseNewMode. A null result falls through
            // to the standard enter request.
            DataEctype data = DataEctypeManager.Instance.GetDataByEctypeID(Game.Common.Singleton<Game.Data.Local>.singleton.EctypeId);
            // A full team takes precedence over the dungeon's mode and always sends the standard
            // enter request.
            if (Team.Instnace.Full)
            {
                //多人
                Game.Logic.Ectype.Instance.m_bSingleEctype = false;
                client.protocol.PtcC2GReq_EnterEctype ptc = new client.protocol.PtcC2GReq_EnterEctype();
                // The protocol field is ushort, so the int dungeon id is narrowed by the cast.
                ptc.m_wEctypeID = (ushort)Game.Common.Singleton<Game.Data.Local>.singleton.EctypeId;
                Client.Instance.Network.Send(ptc);
            }
            else if (data != null && data.UseNewMode)
            {
                //单人
                Game.Logic.Ectype.Instance.m_bSingleEctype = true;
                client.protocol.PtcC2GReq_EnterSingleEctype ptc = new client.protocol.PtcC2GReq_EnterSingleEctype();
                ptc.m_wEctypeID = (ushort)Game.Common.Singleton<Game.Data.Local>.singleton.EctypeId;
                Client.Instance.Network.Send(ptc);
            }
            else
            {
                //单人
                Game.Logic.Ectype.Instance.m_bSingleEctype = false;
                client.protocol.PtcC2GReq_EnterEctype ptc = new client.protocol.PtcC2GReq_EnterEctype();
                ptc.m_wEctypeID = (ushort)Game.Common.Singleton<Game.Data.Local>.singleton.EctypeId;
                Client.Instance.Network.Send(ptc);
            }
            // The UI group switches right after the request is sent, without waiting for a reply.
            Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);
            return true;
        }
        private bool OnButtonPowerClick(IXUIButton uiButton)
        {
            // The entry and world dialogs are hidden only if they are visible. DlgBraveLevel then
            // opens, and this dialog closes last.
            if (DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.SetVisible(false);
            }
            if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.SetVisible(false);
            }
            DlgBase<DlgBraveLevel, DlgBraveLevelBehaviour>.singleton.SetVisible(true);
            SetVisible(false);
            return true;
        }
    }
}
