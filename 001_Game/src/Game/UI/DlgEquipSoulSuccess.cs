/*
 * Lets the player raise an equip-soul success rate above a minimum by spending stones in 5-point
 * steps, and passes the chosen number of steps to DlgEquipSoul. Open stores the minimum rate and
 * the per-step cost and sends a request. ApplySoulData decodes the stone count, caps the reachable
 * rate and refreshes. The slider and the Max button move currentRate within MinRate to maxRate. OK
 * passes extraSteps and Close passes 0, and both then hide the dialog.
 */
namespace Game.UI
{
    public class DlgEquipSoulSuccess : DlgBase<DlgEquipSoulSuccess, DlgEquipSoulSuccessBehaviour>
    {
        public const int StepPercent = 5;

        public byte MinRate;

        public int UnitCost;

        private uint stoneCount;

        private float currentRate;

        private byte maxRate;

        private int extraSteps;

        public override string fileName
        {
            get
            {
                return Localization.StringTable.Xs();
            }
        }

        public override void Init()
        {
        }

        public void ApplySoulData(Flags.EquipSoulData soulData)
        {
            i.SoulSuccessReply calc = new i.SoulSuccessReply();
            calc.Decode(soulData);
            stoneCount = calc.StoneCount;
            // A UnitCost of 0 would divide by zero. This path logs an error, leaves maxRate at the
            // value Open set and skips Refresh.
            if (UnitCost == 0)
            {
                DlgBase<DlgEquipSoulSuccess, DlgEquipSoulSuccessBehaviour>.Log.Error(Localization.StringTable.XT());
                return;
            }

            // Each full UnitCost of stones buys one 5-point step, capped at 100. For example,
            // MinRate 40, 10 stones and UnitCost 3 give 10 / 3 = 3 steps, so 40 + 15 = 55.
            maxRate = (byte)UnityEngine.Mathf.Min(MinRate + StepPercent * (stoneCount / UnitCost), 100f);
            Refresh();
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            this.GetBehaviour().m_Button_Close.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnCloseClick));
            this.GetBehaviour().m_Slider_Success.RegisterValueChangeEventHandler(new Game.UI.UICommon.SliderValueChangeEventHandler(this.OnSliderChanged));
            this.GetBehaviour().m_Button_Max.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnMaxClick));
            this.GetBehaviour().m_Button_OK.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnOkClick));
        }

        private bool OnOkClick(Game.UI.UICommon.IXUIButton button)
        {
            DlgBase<DlgEquipSoul, DlgEquipSoulBehaviour>.singleton.SetEnhanceLevel(extraSteps);
            SetVisible(false);
            return true;
        }

        private bool OnMaxClick(Game.UI.UICommon.IXUIButton button)
        {
            currentRate = maxRate;
            Refresh();
            return true;
        }

        private bool OnSliderChanged(Game.UI.UICommon.IXUISlider slider)
        {
            currentRate = UnityEngine.Mathf.Clamp(GetBehaviour().m_Slider_Success.value * 100f, MinRate, maxRate);
            // The int cast applies before the division, so partial steps are dropped. For example,
            // a rate of 52 with MinRate 40 gives 12 / 5 = 2 steps.
            extraSteps = (int)(currentRate - MinRate) / 5;
            Refresh();
            return true;
        }

        private bool OnCloseClick(Game.UI.UICommon.IXUIButton button)
        {
            extraSteps = 0;
            DlgBase<DlgEquipSoul, DlgEquipSoulBehaviour>.singleton.SetEnhanceLevel(extraSteps);
            SetVisible(false);
            return true;
        }

        protected override void SyncControls()
        {
            GetBehaviour().m_Slider_Success.value = currentRate / 100f;
            GetBehaviour().m_Label_Success.SetText(currentRate + "");
            // The shown cost is the number of steps times the stones per step.
            GetBehaviour().m_Label_CostNum.SetText((extraSteps * UnitCost) + "");
            GetBehaviour().m_Label_HaveNum.SetText(stoneCount + "");
        }

        protected override void OnRefresh()
        {
            Refresh();
        }

        public void Open(byte minRate, int unitCost)
        {
            MinRate = minRate;
            UnitCost = unitCost;
            // Both rates start at the minimum until ApplySoulData sets the real cap.
            currentRate = maxRate = MinRate;
            extraSteps = 0;
            i.SoulSuccessRequest s = new i.SoulSuccessRequest();
            Flags.NetworkManager.GetInstance().GetConnection().SendMessage(s);
        }
    }
}
