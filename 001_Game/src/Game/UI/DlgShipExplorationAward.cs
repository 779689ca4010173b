/*
 * Shows the reward summary after a ship exploration. Show converts a server reward message into an
 * AwardResult, ShowAwards stores it and makes the dialog visible, and ShowAwardDetails renders
 * whatever result is stored. A single entry is drawn on its own; with several entries, one find,
 * one event-bonus and one equipment entry are picked and merged, and the find entry is required.
 * Rendering fills the title, a text list of credit, debris, troop and ship-class rewards, and an
 * icon list of experience per ship. It also sets the grade group chosen by a times count and two
 * result labels. Both buttons hide the dialog, and clicks on the icon list go to the TipManager's
 * tip handler.
 */
#region Header

using System.Collections.Generic;
using App.Configuration;
using App.Tiles;
using Catalog;
using Core;
using Flags;
using Game.UI.UICommon;
using Gameplay;
using Localization;
using Models;
using Platform;
using UnityEngine;

#endregion

namespace Game.UI
{
    public class DlgShipExplorationAward : DlgBase<DlgShipExplorationAward, DlgShipExplorationAwardBehaviour>
	{
	    /// <summary>
	    /// Result last passed to ShowAwards and read by ShowAwardDetails; closing the dialog does
	    /// not clear it.
	    /// </summary>
	    private AwardResult awardResult;

        public override string fileName
        {
            get { return StringTable.ResShipExplorationAwardDlg(); }
        }

        public override int layer
        {
            get { return 1; }
        }

        public override void RegisterEvent()
        {
            // These calls go through the behaviour's fields, so they depend on Init having bound
            // List_Award, Button_OK and Button_Close. Both buttons share OnClickClose, so OK and
            // Close do the same thing.
            GetBehaviour().m_List_Award.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);
            GetBehaviour().m_Button_OK.RegisterClickEventHandler(OnClickClose);
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnClickClose);
        }

        // The expedition's reward notice: one entry per reward (type, task, event, area, times) with the ship's experience.
        public void Show(Game.Msg.MsgServerNotifyExpeditionRewardInfo msg)
        {
            // Each reward in the message becomes one entry whose only present is the ship with its
            // experience. Money, debris, troops, ship class, grade and rank are not set here and
            // keep whatever a new AwardEntry starts with.
            AwardResult result = new AwardResult();
            foreach (Game.Msg.ExpeditionClientRewardData reward in msg.m_oVecRewardList)
            {
                AwardEntry entry = new AwardEntry();
                entry.procType = reward.m_ebtType;
                entry.publicId = reward.m_usTaskId;
                entry.publicSubId = reward.m_usEventId;
                entry.pointId = reward.m_btAreaId;
                entry.times = reward.m_btEventTimes;
                AwardItem ship = new AwardItem();
                ship.dockShipId = reward.m_btShipId;
                // The uint experience is cast to int; in the default unchecked context a value
                // above int.MaxValue wraps to a negative number.
                ship.exp = (int)reward.m_uiExp;
                entry.presents.Add(ship);
                result.m_proc.Add(entry);
            }
            // An empty reward list produces a result with no entries, and ShowAwards then leaves
            // the dialog's visibility unchanged.
            ShowAwards(result);
        }

        public void ShowAwards(AwardResult proc)
        {
            // The result is stored even when it is null or empty and replaces any earlier one, but
            // the dialog is made visible only when there is at least one entry.
            awardResult = proc;
            if (awardResult != null && awardResult.m_proc.Count > 0)
            {
                SetVisible(true);
            }
        }
         
         /// <summary>
         /// A null result, an empty list or a null single entry returns early and leaves every
         /// control as it was. Exactly one entry is drawn directly, and more than one goes through
         /// the merge path.
         /// </summary>
         protected override void ShowAwardDetails()
        {
            if (awardResult == null)
            {
                return;
            }

            // The multi-entry check comes first, so with two or more entries the single-entry
            // helpers never run, even if only one of the entries has a recognised kind.
            if (awardResult.m_proc.Count > 1)
            {
                this.ShowMultiAward(awardResult.m_proc);
                return;
            }

            if (awardResult.m_proc.Count == 1)
            {
                AwardEntry award = awardResult.m_proc[0];
                if (award != null)
                {
                    this.ShowResult(award);
                    this.ShowAward(award);
                    this.ShowGrade(award);
                    this.ShowTime(award);
                    this.ShowActiveResult(award);
                }
            }
        }

        /// <summary>
        /// Keeps one entry of each recognised kind. When a kind appears more than once the later
        /// entry wins, and entries of other kinds are ignored. Example: entries [FIND a, EQUIPMENT
        /// b, FIND c] give findAward c, eventAward null and equipmentAward b. Without any find
        /// entry the method returns before drawing, so the controls keep their previous contents.
        /// </summary>
        private void ShowMultiAward(List<AwardEntry> awardList)
        {
            AwardEntry findAward = null;
            AwardEntry eventAward = null;
            AwardEntry equipmentAward = null;
            foreach (AwardEntry itor in awardList)
            {
                switch ((AwardKind)itor.procType)
                {
                    case AwardKind.EDSPT_FIND:       
                    {
                        findAward = itor;      
                        break;
                    }
                    case AwardKind.EDSPT_EVENT_BONUS:     
                    {
                        eventAward = itor;       
                        break;
                    }
                    case AwardKind.EDSPT_EQUIPMENT: 
                    {
                        equipmentAward = itor;
                        break;
                    }
                }
            }

            if (findAward == null)
            {
                return;
            }

            // The title comes from the find entry alone; the event and equipment entries only add
            // to the reward lines, experience rows, grade groups and labels.
            this.ShowResult(findAward);
            this.ShowAward(findAward, eventAward, equipmentAward);
            this.ShowGrade(findAward, eventAward, equipmentAward);
            this.ShowTime(findAward, eventAward, equipmentAward);
            this.ShowActiveResult(findAward, eventAward, equipmentAward);
        }

        /// <summary>
        /// Builds the title from the entry's kind. A find uses the star system, the area name and
        /// the grade letter, or the special format without the area name when ShowSpecialResult
        /// matches. A ship uses the star system and the catalog item's name, and an event uses the
        /// star system and the area name.
        /// </summary>
        private void ShowResult(AwardEntry award)
        {
            string strMsg = string.Empty;
            switch ((AwardKind)award.procType)
            {
                case AwardKind.EDSPT_FIND:       // 探索发现
                {
                    // The definition is found by the pair publicId and publicSubId; if none is
                    // found the title stays empty.
                    ExplorationArea itorDefine = ShipManager.Instance().GetShipExplorationPublicDefineById((int)award.publicId, (int)award.publicSubId);
                    if (itorDefine != null)
                    {
                        if (ShowSpecialResult(award))
                        {
                            strMsg = string.Format(NetworkManager.Instance().Translate(StringTable.ResShipExplorationSpecial()),
                                                   ShipManager.Instance().GetStarSystemOfDestinationPointById((int)award.pointId),
                                                   ShipManager.Instance().GetGradeCharById((int)award.grade));
                        }
                        else
                        {
                            strMsg = string.Format(TextLocalizer.Instance().Translate(StringTable.ResShipExplorationFind()),
                                                   ShipManager.Instance().GetStarSystemOfDestinationPointById((int)award.pointId),
                                                   itorDefine.GetName(),
                                                   ShipManager.Instance().GetGradeCharById((int)award.grade));
                        }
                    }
                    break;
                }
                case AwardKind.EDSPT_SHIP:       // 舰船发现
                {
                    // formatId is looked up in the item catalog, and a miss leaves the title
                    // empty.
                    ItemData itorFormat = Catalog.ItemManager.Instance().Find((int)award.formatId);
                    if (itorFormat != null)
                    {
                        strMsg = string.Format(TextLocalizer.Instance().Translate(StringTable.ResShipExplorationShip()),
                                               ShipManager.Instance().GetStarSystemOfDestinationPointById((int)award.pointId),
                                               itorFormat.Source().GetName());
                    }
                    break;
                }
                case AwardKind.EDSPT_EVENT:      // 事件探索                   
                {
                    ExplorationArea itorDefine = ShipManager.Instance().GetShipExplorationPublicDefineById((int)award.publicId, (int)award.publicSubId);
                    if (itorDefine != null)
                    {
                        strMsg = string.Format(TextLocalizer.Instance().Translate(StringTable.ResShipExplorationEvent()),
                                               ShipManager.Instance().GetStarSystemOfDestinationPointById((int)award.pointId),
                                               itorDefine.GetName());
                    }
                    break;
                }
            }

            // Set unconditionally, so an unrecognised kind or a failed lookup replaces the
            // previous title with an empty string.
            GetBehaviour().m_Label_Title.SetText(strMsg);
        }

        /// <summary>
        /// Rebuilds the reward text list for one entry. An empty entry gets one line with the
        /// special-award text and nothing else. Otherwise there is a line each for positive money,
        /// debris and troops, plus a ship-class line when the catalog finds that id. Example: money
        /// 500, debris 0, troops 20 and no catalog hit give two lines, credits then troops.
        /// </summary>
        private void ShowAward(AwardEntry award)
        {
            // Cleared first so lines from an earlier display never remain.
            GetBehaviour().m_List_AwardLabel.Clear();
            if (IsEmptyAward(award))
            {
                IXUIListItem listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    listItem.SetText(StringTable.CommonColorWhite(), TextLocalizer.Instance().Translate(StringTable.ResShipExplorationSpecialAward()));
                }
                return;
            }

            if (award.money > 0)
            {
                IXUIListItem listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    listItem.SetText(StringTable.CommonColorWhite(), string.Format(StringTable.ResShipExplorationAwardResource(), StringTable.ResourceString203(), TextLocalizer.Instance().Translate(StringTable.ResGlobalCredit()), award.money));
                }
            }

            if (award.debrisAward > 0)
            {
                IXUIListItem listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    listItem.SetText(StringTable.CommonColorWhite(), string.Format(StringTable.ResShipExplorationAwardItem(), TextLocalizer.Instance().Translate(StringTable.ResCommonSpaceDebrisCount()), award.debrisAward));
                }
            }

            if (award.troopsAward > 0)
            {
                IXUIListItem listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    listItem.SetText(StringTable.CommonColorWhite(), string.Format(StringTable.ResShipExplorationAwardItem(), TextLocalizer.Instance().Translate(StringTable.ResCommonTroopsCount()), award.troopsAward));
                }
            }

            // shipClassReward has no positive check, so 0 is looked up too; the line appears only
            // when the catalog returns an item for it.
            ItemData shipDestinationRewardPresentExp = Catalog.ItemManager.Instance().Find(award.shipClassReward);
            if (shipDestinationRewardPresentExp != null)
            {
                IXUIListItem listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    listItem.SetText(StringTable.CommonColorWhite(), string.Format(StringTable.ResShipExplorationAwardExp(), TextLocalizer.Instance().Translate(StringTable.ResCommonShipName()), shipDestinationRewardPresentExp.Source().GetName()));
                }
            }
        }

        /// <summary>
        /// Each money, debris or troop line appears only when the find entry's value is positive.
        /// The event and equipment amounts are appended to that same line as added terms instead of
        /// getting lines of their own. Example: find money 300, event money 50 and equipment money
        /// 0 give one credit line for 300 with one added term for 50. With find money 0 there is no
        /// credit line at all, even though the event has 50.
        /// </summary>
        private void ShowAward(AwardEntry findAward, AwardEntry eventAward, AwardEntry equipmentAward)
        {
            GetBehaviour().m_List_AwardLabel.Clear();
            if (findAward == null)
            {
                return;
            }

            IXUIListItem listItem;
            string strItem;
            if (findAward.money > 0)
            {
                listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    strItem = string.Format(StringTable.ResShipExplorationAwardResource(), StringTable.ResourceString203(), TextLocalizer.Instance().Translate(StringTable.ResGlobalCredit()), findAward.money);
                    if (eventAward != null && eventAward.money > 0)
                    {
                        strItem += string.Format(StringTable.ResMathStringFormula_Add(), StringTable.ResourceString200(), eventAward.money);
                    }
                    if (equipmentAward != null && equipmentAward.money > 0)
                    {
                        strItem += string.Format(StringTable.ResMathStringFormula_Add(), StringTable.ResourceString201(), equipmentAward.money);
                    }
                    listItem.SetText(StringTable.CommonColorWhite(), strItem);
                }
            }

            if (findAward.debrisAward > 0)
            {
                listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    strItem = string.Format(StringTable.ResShipExplorationAwardItem(), TextLocalizer.Instance().Translate(StringTable.ResCommonSpaceDebrisCount()), findAward.debrisAward);
                    if (eventAward != null && eventAward.debrisAward > 0)
                    {
                        strItem += string.Format(StringTable.ResMathStringFormula_Add(), StringTable.ResourceString200(), eventAward.debrisAward);
                    }
                    if (equipmentAward != null && equipmentAward.debrisAward > 0)
                    {
                        strItem += string.Format(StringTable.ResMathStringFormula_Add(), StringTable.ResourceString201(), equipmentAward.debrisAward);
                    }
                    listItem.SetText(StringTable.CommonColorWhite(), strItem);
                }
            }

            if (findAward.troopsAward > 0)
            {
                listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    strItem = string.Format(StringTable.ResShipExplorationAwardItem(), TextLocalizer.Instance().Translate(StringTable.ResCommonTroopsCount()), findAward.troopsAward);
                    if (eventAward != null && eventAward.troopsAward > 0)
                    {
                        strItem += string.Format(StringTable.ResMathStringFormula_Add(), StringTable.ResourceString200(), eventAward.troopsAward);
                    }
                    if (equipmentAward != null && equipmentAward.troopsAward > 0)
                    {
                        strItem += string.Format(StringTable.ResMathStringFormula_Add(), StringTable.ResourceString201(), equipmentAward.troopsAward);
                    }
                    listItem.SetText(StringTable.CommonColorWhite(), strItem);
                }
            }

            // The last positive value wins in the order find, event, equipment, so the find value
            // survives only when the other two are absent or not positive. Example: find 7, event
            // 0 and equipment 9 give 9.
            int shipClassReward = findAward.shipClassReward;
            if (eventAward != null && eventAward.shipClassReward > 0)
            {
                shipClassReward = eventAward.shipClassReward;
            }
            if (equipmentAward != null && equipmentAward.shipClassReward > 0)
            {
                shipClassReward = equipmentAward.shipClassReward;
            }
            ItemData shipDestinationRewardPresentExp = Catalog.ItemManager.Instance().Find(shipClassReward);
            if (shipDestinationRewardPresentExp != null)
            {
                listItem = GetBehaviour().m_List_AwardLabel.AddListItem();
                if (listItem != null)
                {
                    listItem.SetText(StringTable.CommonColorWhite(), string.Format(StringTable.ResShipExplorationAwardExp(), TextLocalizer.Instance().Translate(StringTable.ResCommonShipName()), shipDestinationRewardPresentExp.Source().GetName()));
                }
            }
        }

        /// <summary>
        /// One row per present whose dockShipId the catalog knows, showing the experience as text
        /// and the item's icon. Unknown ids are skipped, and a ship listed twice gets two rows
        /// because nothing is merged here.
        /// </summary>
        private void ShowGrade(AwardEntry award)
        {
            GetBehaviour().m_List_Award.Clear();

            foreach (AwardItem itor in award.presents)
            {
                ItemData tempGameShip = Catalog.ItemManager.Instance().Find(itor.dockShipId);
                if (tempGameShip != null)
                {
                    IXUIListItem listItem = GetBehaviour().m_List_Award.AddListItem();
                    if (listItem != null)
                    {
                        listItem.Data = tempGameShip;
                        listItem.DataType = 1; 
                        listItem.SetText(StringTable.CommonColorRed(), itor.exp.ToString());

                        listItem.SetIconTexture(tempGameShip.Source().GetIconName());
                    }
                }
            }
        }

        /// <summary>
        /// Example of the summing below: find gives ship 5 40 exp, and the event gives ship 5 10
        /// exp and ship 8 20 exp. The result is two rows, ship 5 with 50 and ship 8 with 20. Rows
        /// follow the dictionary's enumeration order, not the order of the presents.
        /// </summary>
        private void ShowGrade(AwardEntry findAward, AwardEntry eventAward, AwardEntry equipmentAward)
        {
            GetBehaviour().m_List_Award.Clear();

            if (findAward == null)
            {
                return;
            }

            // Experience is summed per ship across all three entries so that each ship shows one
            // row.
            Dictionary<uint, int> tempDict = new Dictionary<uint, int>();
            foreach (AwardItem itor in findAward.presents)
            {
                if (tempDict.ContainsKey(itor.dockShipId))
                {
                    tempDict[itor.dockShipId] += itor.exp;
                }
                else
                {
                    tempDict[itor.dockShipId] = itor.exp;
                }
            }

            if (eventAward != null)
            {
                foreach (AwardItem itor in eventAward.presents)
                {
                    if (tempDict.ContainsKey(itor.dockShipId))
                    {
                        tempDict[itor.dockShipId] += itor.exp;
                    }
                    else
                    {
                        tempDict[itor.dockShipId] = itor.exp;
                    }
                }
            }

            if (equipmentAward != null)
            {
                foreach (AwardItem itor in equipmentAward.presents)
                {
                    if (tempDict.ContainsKey(itor.dockShipId))
                    {
                        tempDict[itor.dockShipId] += itor.exp;
                    }
                    else
                    {
                        tempDict[itor.dockShipId] = itor.exp;
                    }
                }
            }

            // Ids the catalog cannot find are dropped only after summing, so their experience
            // appears in no row.
            foreach (KeyValuePair<uint, int> itor in tempDict)
            {
                ItemData tempGameShip = Catalog.ItemManager.Instance().Find(itor.Key);
                if (tempGameShip != null)
                {
                    IXUIListItem listItem = GetBehaviour().m_List_Award.AddListItem();
                    if (listItem != null)
                    {
                        listItem.Data = tempGameShip;
                        listItem.DataType = 1;
                        listItem.SetText(StringTable.CommonColorRed(), itor.Value.ToString());

                        listItem.SetIconTexture(tempGameShip.Source().GetIconName());
                    }
                }
            }
        }

        /// <summary>
        /// Times 1, 2 or 3 shows the S, SS or SSS group, and 0 or any value above 3 hides all
        /// three.
        /// </summary>
        private void ShowTime(AwardEntry award)
        {
            if (award == null)
            {
                return;
            }

            GetBehaviour().m_Group_S.SetVisible(award.times == 1);
            GetBehaviour().m_Group_SS.SetVisible(award.times == 2);
            GetBehaviour().m_Group_SSS.SetVisible(award.times == 3);
        }

        /// <summary>
        /// The times of all three entries are added before the group is chosen. So find 1 plus
        /// event 1 shows SS, and a total above 3 hides every group.
        /// </summary>
        private void ShowTime(AwardEntry findAward, AwardEntry eventAward, AwardEntry equipmentAward)
        {
            if (findAward == null)
            {
                return;
            }

            int winNum = findAward.times;
            if (eventAward != null)
            {
                winNum += eventAward.times;
            }
            if (equipmentAward != null)
            {
                winNum += equipmentAward.times;
            }

            GetBehaviour().m_Group_S.SetVisible(winNum == 1);
            GetBehaviour().m_Group_SS.SetVisible(winNum == 2);
            GetBehaviour().m_Group_SSS.SetVisible(winNum == 3);
        }

        /// <summary>
        /// Both labels are cleared first. A ship entry with times 1 to 3 then gets a text whose
        /// translation key is the quality key with the times digit appended, for example the
        /// quality key followed by "2". A discovery entry gets the find text, and any other kind
        /// leaves both labels empty.
        /// </summary>
        private void ShowActiveResult(AwardEntry award)
        {
            if (award == null)
            {
                return;
            }

            GetBehaviour().m_Label_Time.SetText(string.Empty);
            GetBehaviour().m_Label_Event.SetText(string.Empty);

            switch ((AwardKind)award.procType)
            {
                case AwardKind.EDSPT_SHIP:
                {
                    if (award.times == 1 || award.times == 2 || award.times == 3)
                    {
                        GetBehaviour().m_Label_Event.SetText(NetworkManager.Instance().Translate(StringTable.ResShipExplorationAwardQuality() + award.times.ToString()));
                    }
                    break;
                }
                case AwardKind.EDSPT_DISCOVERY:
                {
                    GetBehaviour().m_Label_Event.SetText(NetworkManager.Instance().Translate(StringTable.ResShipExplorationAwardFind()));
                    break;
                }
            }
        }

        /// <summary>
        /// The find entry is only required to be present; none of its fields are read. Labels are
        /// cleared, then an event entry with times 0 or 1 fills the time label. An equipment entry
        /// with positive power and times 0 or 1 fills the event label, with the power formatted
        /// into the translated text. Both keys end in the times digit, so other times values leave
        /// the label empty.
        /// </summary>
        private void ShowActiveResult(AwardEntry findAward, AwardEntry eventAward, AwardEntry equipmentAward)
        {
            if (findAward == null)
            {
                return;
            }

            GetBehaviour().m_Label_Time.SetText(string.Empty);
            GetBehaviour().m_Label_Event.SetText(string.Empty);

            if (eventAward != null)
            {
                if (eventAward.times == 0 || eventAward.times == 1)
                {
                    string strProfession = NetworkManager.Instance().Translate(StringTable.ResShipExplorationAwardEquip() + eventAward.times.ToString());
                    GetBehaviour().m_Label_Time.SetText(string.Format(StringTable.ResMathStringFormula_Append(), StringTable.ResourceString200(), strProfession));
                }
            }

            if (equipmentAward != null && equipmentAward.power > 0)
            {
                if (equipmentAward.times == 0 || equipmentAward.times == 1)
                {
                    string strPower = string.Format(NetworkManager.Instance().Translate(StringTable.ResShipExplorationAwardFind() + equipmentAward.times.ToString()), equipmentAward.power);
                    GetBehaviour().m_Label_Event.SetText(string.Format(StringTable.ResMathStringFormula_Append(), StringTable.ResourceString201(), strPower));
                }
            }
        }

        /// <summary>
        /// Hides the dialog and returns true, leaving awardResult in place.
        /// </summary>
        private bool OnClickClose(IXUIButton btn)
        {
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// An entry counts as empty when it is null, or when money, debris, troops, ship class and
        /// extra reward are all zero and it has no presents. A single non-zero field or one present
        /// makes it non-empty.
        /// </summary>
        private bool IsEmptyAward(AwardEntry findAward)
        {
            if (findAward == null)
            {
                return true;
            }

            if (findAward.money == 0 && findAward.debrisAward == 0 && findAward.troopsAward == 0 
                && findAward.shipClassReward == 0 && findAward.extraReward == 0 && findAward.presents.Count == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the exact combination procType 2, publicId 3, publicSubId 1 and rank 0.
        /// Any other value, or a null entry, gives false, and ShowResult then uses the normal find
        /// format.
        /// </summary>
        private bool ShowSpecialResult(AwardEntry findAward)
        {
            if (findAward == null)
            {
                return false;
            }

            if (findAward.procType == 2 && findAward.publicId == 3 && findAward.publicSubId == 1 && findAward.rank == 0)
            {
                return true;
            }

            return false;
        }
    }
}
