/*
 * Shows the rank-promotion screen. At the top rank it switches to a second panel naming the
 * current rank. Otherwise it shows the next rank's name, the power needed, and the rewards listed
 * on the current rank's data. Clicking a reward shows its tip, and the promotion button sends the
 * level-up request and closes the screen without waiting for a reply.
 */
using Game.Common;
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;
using DataInterop;

namespace Game.UI {
public class DlgBraveLevelPromotion : DlgBase<DlgBraveLevelPromotion, DlgBraveLevelPromotionBehaviour>
{
  public override string fileName
  {
    get
    {
      return "DlgBraveLevelPromotion.UI";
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
    this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClickButtonClose));
    this.uiBehaviour.m_Button_Promotion.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClickButtonPromotion));
    this.uiBehaviour.m_List_AwardItem.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnClickAwardList));
  }

  protected override void OnShow()
  {
    if (PowerRank.Instance.BraveLevel >= PowerRank.Instance.MaxBraveLevel)
    {
      this.uiBehaviour.m_Function1.gameObject.SetActive(false);
      this.uiBehaviour.m_Function2.gameObject.SetActive(true);
      if (PowerRank.Instance.m_DataPowerrank != null)
        this.uiBehaviour.m_Label_PromotionG.SetText(PowerRank.Instance.m_DataPowerrank.RankName);
    }
    else
    {
      this.uiBehaviour.m_Function1.gameObject.SetActive(true);
      this.uiBehaviour.m_Function2.gameObject.SetActive(false);
      // The next rank is looked up as BraveLevel + 1. If no data exists, the method returns with
      // the upgrade panel shown but its labels and rewards left as they were.
      DataPowerrank dataByRank = DataPowerrankManager.Instance.GetDataByRank(PowerRank.Instance.BraveLevel + 1);
      if (dataByRank == null)
        return;
      // The power needed comes from the current rank's LvUpPower, not from the next rank's data.
      string str = string.Format(string.Format(LocalString.Instance.Get("BraveLevel_PromotionNeedPower"), PowerRank.Instance.m_DataPowerrank.LvUpPower));
      this.uiBehaviour.m_Label_NeedPower.SetText(str);
      this.uiBehaviour.m_Label_Promotion.SetText(dataByRank.RankName);
      // List slot i is filled from index i of the current rank's LvUpItemID and LvUpItemNum. Slots
      // past the end of the id array, or with a zero id or zero count, are cleared and hidden. For
      // example, with ids {a nonzero id, 0} and four slots, only slot 0 is shown.
      for (int index = 0; index < this.uiBehaviour.m_List_AwardItem.Count; ++index)
      {
        IXUIListItem awardItem = this.uiBehaviour.m_List_AwardItem.GetItemByIndex(index);
        if (PowerRank.Instance.m_DataPowerrank.LvUpItemID.Length > index && PowerRank.Instance.m_DataPowerrank.LvUpItemID[index] != 0 && PowerRank.Instance.m_DataPowerrank.LvUpItemNum[index] != 0)
        {
          awardItem.gameObject.SetActive(true);
          Item itemCopy = ItemManager.Instance.GetItem(PowerRank.Instance.m_DataPowerrank.LvUpItemID[index]);
          // If the item isn't found, the slot stays active but keeps whatever it showed before,
          // since it isn't cleared on this path.
          if (itemCopy != null)
          {
            awardItem.SetIconTexture(itemCopy.Base.IconFile);
            awardItem.SetQuality(itemCopy.Base.Quality);
            awardItem.SetText("Label_0Num", PowerRank.Instance.m_DataPowerrank.LvUpItemNum[index].ToString());
            // The item and DataType 1 are stored on the slot, which OnClickAwardList hands to
            // TipManager on click.
            awardItem.Data = itemCopy;
            awardItem.DataType = 1;
          }
        }
        else
        {
          awardItem.Clear();
          awardItem.gameObject.SetActive(false);
        }
      }
    }
  }

  public bool OnClickAwardList(IXUIListItem listItem)
  {
    Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
    return true;
  }

  public bool OnClickButtonPromotion(IXUIButton iXUIButton)
  {
    PowerRank.Instance.SendMsgReqBraveLevelUp();
    this.SetVisible(false);
    return true;
  }

  public bool OnClickButtonClose(IXUIButton iXUIButton)
  {
    this.SetVisible(false);
    return true;
  }
}
}
