/*
 * Asks the player for the entry needed to receive a phone-credit reward. On show it fills the hint
 * with the credit amount from PhoneAward's activity info, plus a fixed notice. OK sends the
 * entered text together with that amount.
 */
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;
using client.protocol;

namespace Game.UI {
public class DlgAwardInfo : DlgBase<DlgAwardInfo, DlgAwardInfoBehaviour>
{
  public override string fileName
  {
    get
    {
      return "DlgAwardInfo.UI";
    }
  }

  public override void Init()
  {
  }

  public override void Reset()
  {
  }

  public override void RegisterEvent()
  {
    this.uiBehaviour.m_Button_Ok.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnOK));
    this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClose));
  }

  protected override void OnShow()
  {
    this.Refresh();
  }

  protected override void RefreshImplement()
  {
    PtcG2CNty_PhoneChargeInfo phoneActiviytInfo = PhoneAward.Instance.PhoneActiviytInfo;
    // Without activity info the hint label is cleared to an empty string.
    if (phoneActiviytInfo != null)
      this.uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("PhoneAward_InputPhoneHint"), phoneActiviytInfo.m_dwPhoneCharge));
    else
      this.uiBehaviour.m_Label_Tip.SetText("");
    this.uiBehaviour.m_Label_Explain.SetText(LocalString.Instance.Get("PhoneAward_InputPhoneNotice"));
  }

  protected bool OnClose(IXUIButton iButton)
  {
    this.SetVisible(false);
    return true;
  }

  protected bool OnOK(IXUIButton iButton)
  {
    string text = this.uiBehaviour.m_Input_Other.GetText();
    // Accepts any non-empty text of at most 19 characters; the content itself isn't checked here.
    // Without activity info the request goes out with amount 0. The dialog stays open after
    // sending.
    if (text != "" && text.Length < 20)
    {
      PtcG2CNty_PhoneChargeInfo phoneActiviytInfo = PhoneAward.Instance.PhoneActiviytInfo;
      if (phoneActiviytInfo != null)
        PhoneAward.Instance.SendReqForPhoneAward(text, phoneActiviytInfo.m_dwPhoneCharge);
      else
        PhoneAward.Instance.SendReqForPhoneAward(text, 0U);
    }
    else
      DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PhoneAward_InputInvalid"));
    return true;
  }
}
}
