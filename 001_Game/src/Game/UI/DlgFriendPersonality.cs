/*
 * Lets the player pick a personality tag for a relation. The tag list is shown a page at a time,
 * and clicking a tag sends it via RoleRelation.SendUpdateTag for the relation in Id, then closes
 * the dialog. Init computes the page count from the tag table, and Left and Right move tagPageIdx
 * and refresh. RefreshImplement draws the current page only when relation info exists and the tag
 * panel is visible.
 */
using Engine;
using Engine.Utility;
using Game;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using table;
using client.protocol;
using Game.Global.Define;

namespace Game.UI
{
  /// <summary>
  /// Dialog DlgFriendPersonality
  /// </summary>
  public class DlgFriendPersonality : DlgBase<DlgFriendPersonality, DlgFriendPersonalityBehaviour>
  {
    private int m_nTagmaxPageNum;
    public override string fileName
    {
      get
      {
        return "DlgFriendPersonality.UI";
      }
    }
    public override void Init()
    {
      // A panel without its layout (development mode) has no fixed tag rows; it gets ten, each with the label
      // ShowTagInfo writes.
      if (uiBehaviour.m_List_Tag.Count == 0) for (int i = 0; i < 10; i++) uiBehaviour.m_List_Tag.AddListItem().SetText(0, string.Empty);
      // Ceiling division: 25 tags on 10 slots gives (25 + 9) / 10 = 3 pages.
      m_nTagmaxPageNum = (DataPersonaltagManager.Instance.DataList.Count + uiBehaviour.m_List_Tag.Count - 1) / uiBehaviour.m_List_Tag.Count;
      uiBehaviour.m_Group_Panel3.SetVisible(true);
    }
    public override void Reset()
    {
    }
    public override void RegisterEvent()
    {
      uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
      uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
      uiBehaviour.m_Button_Close3.RegisterClickEventHandler(OnCloseTags);
      uiBehaviour.m_List_Tag.RegisterListOnClickEventHandler(OnTagClick);

    }

    public bool OnCloseTags(IXUIButton iXUIButton)
    {
      uiBehaviour.m_Group_Panel3.SetVisible(false);
      tagPageIdx = 0;
      Id = -1;
      this.SetVisible(false);
      return true;
    }
    /// <summary>
    /// An item with null Data sends nothing, but still closes the dialog and clears Id.
    /// </summary>
    public bool OnTagClick(IXUIListItem iXUIListItem)
    {
      if (iXUIListItem.Data != null)
      {
        Game.Data.DataPersonaltag config = iXUIListItem.Data as Game.Data.DataPersonaltag;
        RoleRelation.Instance.SendUpdateTag(Id, config.TagID);
      }
      Id = -1;
      this.SetVisible(false);
      return true;
    }
    // return from function  that the  event has been  handled.
    public bool OnRightClick(IXUIButton IXUIButton)
    {
      // Stops at the last page, index m_nTagmaxPageNum - 1.
      if (tagPageIdx < m_nTagmaxPageNum - 1)
      {
        tagPageIdx++;
        Refresh();
      }
      return true;
    }
    // return from function  that the  event has been  handled.
    public bool OnLeftClick(IXUIButton IXUIButton)
    {
      if (tagPageIdx > 0)
      {
        tagPageIdx--;
        Refresh();
      }
      return true;
    }
    public bool OnCloseClick(IXUIButton iXUIButton)
    {
      this.SetVisible(false);
      return true;
    }
    protected override void RefreshImplement()
    {
      RelationWrapper wrap = Game.Logic.RoleRelation.Instance.GetRoleRelationInfo();
      if (wrap == null)
      {
        return;
      }
      if (uiBehaviour.m_Group_Panel3.IsVisible())
      {
        ShowTagLibs();
      }

    }
    public void ShowTagLibs()
    {
      int listSize = uiBehaviour.m_List_Tag.Count;
      for (int i = 0; i < listSize; i++)
      {
        // Tag IDs are taken as consecutive numbers from 1. With 10 slots, page index 1 slot 3 asks
        // for tag 14.
        int index = tagPageIdx * listSize + i + 1;
        ShowTagInfo(uiBehaviour.m_List_Tag, index, i, "");
      }
      uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}", tagPageIdx + 1, m_nTagmaxPageNum));
    }
    public void ShowTagInfo(IXUIList list, int tag, int index, string defalutText)
    {
      Game.Data.DataPersonaltag config = Game.Data.DataPersonaltagManager.Instance.GetDataByTagID(tag);
      IXUIListItem curItem = list.GetItemByIndex(index);
      if (config != null)
      {
        if (curItem != null)
        {
          curItem.SetVisible(true);
          curItem.Labels[0].SetText(config.TagText);
          curItem.Data = config;
        }
      }
      else
      {
        // With no config the slot gets defalutText and null Data, so OnTagClick ignores it.
        // ShowTagLibs always passes an empty string, which also makes the slot visible.
        curItem.Labels[0].SetText(defalutText);
        if (defalutText == "")
        {
          curItem.SetVisible(true);
        }
        curItem.Data = null;
      }

    }
    /// <summary>
    /// This class only resets Id to -1. SendUpdateTag receives whatever value Id holds when a tag
    /// is clicked.
    /// </summary>
    public int Id = -1;
    private int tagPageIdx;
  }
}
