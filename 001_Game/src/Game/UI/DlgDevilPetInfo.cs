/*
 * Shows the stat bonuses of the companion selected in DlgDevilPetLevel just before and just after
 * its latest level, then plays a one-off success effect. RefreshImplement reads the companion's
 * level and looks up the data rows for that level and the one below. It picks a base-stat table by
 * the player's profession and current level, then writes two six-line texts: the old bonuses to
 * one label and the new ones to another, marking each stat that rose. OnShow arms the effect by
 * clearing m_OnShowTime and setting m_bShowSuccessEffect. Update plays it once after a 0.2 second
 * wait, holding the wait open while the map loading dialog is visible, and the OK button disarms
 * it.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using GameClient;
using Game.Logic;

namespace Game.UI
{
    /// <summary>
    /// Dialog controller paired with DlgDevilPetInfoBehaviour; its uiBehaviour fields supply the OK
    /// button and the two info labels written below.
    /// </summary>
    public class DlgDevilPetInfo : DlgBase<DlgDevilPetInfo, DlgDevilPetInfoBehaviour>
    {
        /// <summary>
        /// Realtime timestamp that the 0.2 second effect delay is measured from. It is 0 after
        /// OnShow and after the effect plays, and it moves forward every frame while the map
        /// loading dialog is visible.
        /// </summary>
        float m_OnShowTime = 0.0f;
        /// <summary>
        /// Set by OnShow and cleared when the effect plays or the dialog is closed with OK. Update
        /// plays the effect only while it is set, so the effect plays at most once per showing.
        /// </summary>
        bool m_bShowSuccessEffect = false;

        /// <summary>
        /// Fixed layout file name for this dialog.
        /// </summary>
        public override string fileName
        {
            get { return "DlgDevilPetInfo.UI"; }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        /// <summary>
        /// Only the OK button gets a handler; the labels are written by RefreshImplement and never
        /// react to input.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnButtonOKClick);
        }

        /// <summary>
        /// Each showing re-arms the success effect and rebuilds both labels from the companion's
        /// current level, so the texts never carry over from an earlier level-up.
        /// </summary>
        protected override void OnShow()
        {
            // With the stamp at 0, Update compares against time 0, so the 0.2 second condition
            // already holds once realtimeSinceStartup passes 0.2. The only exception is when the
            // loading dialog is visible and refreshes the stamp first.
            m_OnShowTime = 0.0f;
            m_bShowSuccessEffect = true;
            Refresh();
        }

        /// <summary>
        /// Builds both bonus texts. It returns without touching the labels if the companion record
        /// is missing, either level's data id is zero, any data or base-stat row is null, or the
        /// profession is not one of the four handled. In all those cases the labels keep whatever
        /// text they had before.
        /// </summary>
        protected override void RefreshImplement()
        {
            // Nothing is written until Prepared is true, because the label fields on uiBehaviour
            // are used further down.
            if (!Prepared)
            {
                return;
            }

            // strAttribute collects the previous level's six lines and strAddition the new level's
            // six. Both start empty and are only given to the labels once fully built.
            string strAttribute = string.Empty;
            string strAddition = string.Empty;
 
            // The companion id is read from DlgDevilPetLevel, so this dialog always describes
            // whichever companion that dialog currently holds.
            int petid = DlgDevilPetLevel.singleton.GetCorpseDemonID();
            ClientCorpseDemonInfo petInfo =  RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(petid);
            if (null != petInfo)
            {
                // The data id is looked up for the companion's level minus one and for its level.
                // This is what lets the two columns compare the bonuses just before and just after
                // the level-up.
                int lastcsvid = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(petid, petInfo.m_dwLevel-1);
                int currentcsvid = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(petid, petInfo.m_dwLevel);

                // A zero id from either lookup counts as no data, so nothing is shown; this
                // happens, for example, when the level below has no row.
                if (0 != lastcsvid && 0 != currentcsvid)
                {
                    // Both rows hold the six bonus values as whole numbers in hundredths of a
                    // percent, which the scale factors in the formats below convert.
                    DataImp LastImp = DataImpManager.Instance.GetDataByUID(lastcsvid);
                    DataImp CurrentImp = DataImpManager.Instance.GetDataByUID(currentcsvid);

                    // The four profession branches differ only in which base-stat table they read.
                    // Each table row exposes the same six stats, and the formatting and
                    // highlighting steps are identical across branches.
                    if (PlayerRole.Instance.Profession == (int)emProfession.emProfession_Windwalker)
                    {
                        // Base stats are taken at the player's own level, not the companion's. The
                        // same row feeds both columns, so only the percentages differ between
                        // them.
                        DataSword swordata = DataSwordManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);

                        // All three rows must exist before anything is formatted, since every line
                        // reads a data row together with the base-stat row.
                        if (null != LastImp && null != CurrentImp && null != swordata)
                        {
                            // Each line has the form +P%(+N). A stored value v gives P = v * 0.01,
                            // printed to one decimal, and N = v * 0.0001 times the base stat, cut
                            // toward zero by the int cast. For example, MaxHPpercent 250 with base
                            // MaxHP 4010 gives P = 2.5 and N = 100.25, shown as +2.5%(+100). Stats
                            // always come in the order MaxHP, Attack, Defense, Destroy, Hit,
                            // Dodge, one per line.
                            strAttribute = string.Format("+{0:0.0}%(+{1})\n", LastImp.MaxHPpercent * 0.01f, (int)(LastImp.MaxHPpercent * 0.0001f * swordata.MaxHP))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Attackpercent * 0.01f, (int)(LastImp.Attackpercent * 0.0001f * swordata.Attack))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Defensepercent * 0.01f, (int)(LastImp.Defensepercent * 0.0001f * swordata.Defense))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Destroypercent * 0.01f, (int)(LastImp.Destroypercent * 0.0001f * swordata.Destroy))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Hitpercent * 0.01f, (int)(LastImp.Hitpercent * 0.0001f * swordata.Hit))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Dodgepercent * 0.01f, (int)(LastImp.Dodgepercent * 0.0001f * swordata.Dodge));

                            // A new-level line is wrapped in the label's highlight markup only
                            // when its value is strictly greater than at the previous level; equal
                            // or lower values are written plain. This first stat assigns rather
                            // than appends, which starts strAddition afresh.
                            if (CurrentImp.MaxHPpercent > LastImp.MaxHPpercent)
                            {
                                // The newline sits inside the markup, so each highlighted line's
                                // closing tag lands at the start of the following line's text.
                                strAddition = "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * swordata.MaxHP)) + "[-]";
                            }
                            else
                            {
                                strAddition = string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * swordata.MaxHP));
                            }

                            // The remaining stats are appended in the same order as strAttribute,
                            // so line n of both labels always refers to the same stat.
                            if (CurrentImp.Attackpercent > LastImp.Attackpercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * swordata.Attack))+"[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * swordata.Attack));
                            }

                            if (CurrentImp.Defensepercent > LastImp.Defensepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * swordata.Defense)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * swordata.Defense));
                            }

                            if (CurrentImp.Destroypercent > LastImp.Destroypercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * swordata.Destroy)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * swordata.Destroy));
                            }

                            if (CurrentImp.Hitpercent > LastImp.Hitpercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * swordata.Hit)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * swordata.Hit));
                            }

                            if (CurrentImp.Dodgepercent > LastImp.Dodgepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * swordata.Dodge)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * swordata.Dodge));
                            }

                            // Info2 receives the previous level's bonuses and Info3 the new ones.
                            // Both labels are set together, only after all six lines of each text
                            // are complete.
                            uiBehaviour.m_Label_Info2.SetText(strAttribute);
                            uiBehaviour.m_Label_Info3.SetText(strAddition);
                        }
                    }
                    else if (PlayerRole.Instance.Profession == (int)emProfession.emProfession_Guard)
                    {
                        // Same steps as the branch above, but the base stats come from
                        // DataLancerManager at the player's level.
                        DataLancer lancerdata = DataLancerManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);

                        // A missing lancer row at this level leaves both labels unchanged, just as
                        // a missing row does in the other branches.
                        if (null != LastImp && null != CurrentImp && null != lancerdata)
                        {
                            strAttribute = string.Format("+{0:0.0}%(+{1})\n", LastImp.MaxHPpercent * 0.01f, (int)(LastImp.MaxHPpercent * 0.0001f * lancerdata.MaxHP))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Attackpercent * 0.01f, (int)(LastImp.Attackpercent * 0.0001f * lancerdata.Attack))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Defensepercent * 0.01f, (int)(LastImp.Defensepercent * 0.0001f * lancerdata.Defense))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Destroypercent * 0.01f, (int)(LastImp.Destroypercent * 0.0001f * lancerdata.Destroy))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Hitpercent * 0.01f, (int)(LastImp.Hitpercent * 0.0001f * lancerdata.Hit))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Dodgepercent * 0.01f, (int)(LastImp.Dodgepercent * 0.0001f * lancerdata.Dodge));

                            // Same strict greater-than test per stat; an unchanged or lower value
                            // is written plain.
                            if (CurrentImp.MaxHPpercent > LastImp.MaxHPpercent)
                            {
                                strAddition = "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * lancerdata.MaxHP)) + "[-]";
                            }
                            else
                            {
                                strAddition = string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * lancerdata.MaxHP));
                            }

                            if (CurrentImp.Attackpercent > LastImp.Attackpercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * lancerdata.Attack)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * lancerdata.Attack));
                            }

                            if (CurrentImp.Defensepercent > LastImp.Defensepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * lancerdata.Defense)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * lancerdata.Defense));
                            }

                            if (CurrentImp.Destroypercent > LastImp.Destroypercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * lancerdata.Destroy)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * lancerdata.Destroy));
                            }

                            if (CurrentImp.Hitpercent > LastImp.Hitpercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * lancerdata.Hit)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * lancerdata.Hit));
                            }

                            if (CurrentImp.Dodgepercent > LastImp.Dodgepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * lancerdata.Dodge)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * lancerdata.Dodge));
                            }

                            // Labels are updated together here, just as in the first branch.
                            uiBehaviour.m_Label_Info2.SetText(strAttribute);
                            uiBehaviour.m_Label_Info3.SetText(strAddition);
                        }
                    }
                    else if (PlayerRole.Instance.Profession == (int)emProfession.emProfession_Painter)
                    {
                        // Same steps again, reading the DataMagicManager table at the player's
                        // level.
                        DataMagic magicdata = DataMagicManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);

                        // All three rows are required here as well; otherwise the labels keep
                        // their earlier text.
                        if (null != LastImp && null != CurrentImp && null != magicdata)
                        {
                            strAttribute = string.Format("+{0:0.0}%(+{1})\n", LastImp.MaxHPpercent * 0.01f, (int)(LastImp.MaxHPpercent * 0.0001f * magicdata.MaxHP))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Attackpercent * 0.01f, (int)(LastImp.Attackpercent * 0.0001f * magicdata.Attack))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Defensepercent * 0.01f, (int)(LastImp.Defensepercent * 0.0001f * magicdata.Defense))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Destroypercent * 0.01f, (int)(LastImp.Destroypercent * 0.0001f * magicdata.Destroy))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Hitpercent * 0.01f, (int)(LastImp.Hitpercent * 0.0001f * magicdata.Hit))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Dodgepercent * 0.01f, (int)(LastImp.Dodgepercent * 0.0001f * magicdata.Dodge));

                            if (CurrentImp.MaxHPpercent > LastImp.MaxHPpercent)
                            {
                                strAddition = "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * magicdata.MaxHP)) + "[-]";
                            }
                            else
                            {
                                strAddition = string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * magicdata.MaxHP));
                            }

                            if (CurrentImp.Attackpercent > LastImp.Attackpercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * magicdata.Attack)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * magicdata.Attack));
                            }

                            if (CurrentImp.Defensepercent > LastImp.Defensepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * magicdata.Defense)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * magicdata.Defense));
                            }

                            if (CurrentImp.Destroypercent > LastImp.Destroypercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * magicdata.Destroy)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * magicdata.Destroy));
                            }

                            if (CurrentImp.Hitpercent > LastImp.Hitpercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * magicdata.Hit)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * magicdata.Hit));
                            }

                            if (CurrentImp.Dodgepercent > LastImp.Dodgepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * magicdata.Dodge)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * magicdata.Dodge));
                            }

                            uiBehaviour.m_Label_Info2.SetText(strAttribute);
                            uiBehaviour.m_Label_Info3.SetText(strAddition);
                        }
                    }
                    else if (PlayerRole.Instance.Profession == (int)emProfession.emProfession_Wizard)
                    {
                        // Last profession handled, using the DataWhipperManager table. Any other
                        // profession falls through every branch, and both labels stay as they
                        // were.
                        DataWhipper whipperdata = DataWhipperManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);

                        // As in the other branches, a null row here skips all formatting and label
                        // updates.
                        if (null != LastImp && null != CurrentImp && null != whipperdata)
                        {
                            strAttribute = string.Format("+{0:0.0}%(+{1})\n", LastImp.MaxHPpercent * 0.01f, (int)(LastImp.MaxHPpercent * 0.0001f * whipperdata.MaxHP))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Attackpercent * 0.01f, (int)(LastImp.Attackpercent * 0.0001f * whipperdata.Attack))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Defensepercent * 0.01f, (int)(LastImp.Defensepercent * 0.0001f * whipperdata.Defense))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Destroypercent * 0.01f, (int)(LastImp.Destroypercent * 0.0001f * whipperdata.Destroy))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Hitpercent * 0.01f, (int)(LastImp.Hitpercent * 0.0001f * whipperdata.Hit))
                                           + string.Format("+{0:0.0}%(+{1})\n", LastImp.Dodgepercent * 0.01f, (int)(LastImp.Dodgepercent * 0.0001f * whipperdata.Dodge));

                            if (CurrentImp.MaxHPpercent > LastImp.MaxHPpercent)
                            {
                                strAddition = "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * whipperdata.MaxHP)) + "[-]";
                            }
                            else
                            {
                                strAddition = string.Format("+{0:0.0}%(+{1})\n", CurrentImp.MaxHPpercent * 0.01f, (int)(CurrentImp.MaxHPpercent * 0.0001f * whipperdata.MaxHP));
                            }

                            if (CurrentImp.Attackpercent > LastImp.Attackpercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * whipperdata.Attack)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Attackpercent * 0.01f, (int)(CurrentImp.Attackpercent * 0.0001f * whipperdata.Attack));
                            }

                            if (CurrentImp.Defensepercent > LastImp.Defensepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * whipperdata.Defense)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Defensepercent * 0.01f, (int)(CurrentImp.Defensepercent * 0.0001f * whipperdata.Defense));
                            }

                            if (CurrentImp.Destroypercent > LastImp.Destroypercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * whipperdata.Destroy)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Destroypercent * 0.01f, (int)(CurrentImp.Destroypercent * 0.0001f * whipperdata.Destroy));
                            }

                            if (CurrentImp.Hitpercent > LastImp.Hitpercent)
                            {
                                strAddition+="[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * whipperdata.Hit)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Hitpercent * 0.01f, (int)(CurrentImp.Hitpercent * 0.0001f * whipperdata.Hit));
                            }

                            if (CurrentImp.Dodgepercent > LastImp.Dodgepercent)
                            {
                                strAddition += "[9bff93]" + string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * whipperdata.Dodge)) + "[-]";
                            }
                            else
                            {
                                strAddition += string.Format("+{0:0.0}%(+{1})\n", CurrentImp.Dodgepercent * 0.01f, (int)(CurrentImp.Dodgepercent * 0.0001f * whipperdata.Dodge));
                            }

                            // For this profession the labels are written only here, after both
                            // texts are built.
                            uiBehaviour.m_Label_Info2.SetText(strAttribute);
                            uiBehaviour.m_Label_Info3.SetText(strAddition);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Hides the dialog and disarms the effect, so an effect still waiting out its delay does
        /// not play after the dialog is gone.
        /// </summary>
        private bool OnButtonOKClick(IXUIButton uiButton)
        {
            SetVisible(false);
            m_bShowSuccessEffect = false;
            return true;
        }

        /// <summary>
        /// Runs each frame and drives the delayed one-off success effect; it does nothing with the
        /// labels.
        /// </summary>
        public override void Update()
        {
            // Same Prepared guard as RefreshImplement; nothing is timed before the dialog is
            // ready.
            if (!Prepared)
            {
                return;
            }

            // While the map loading dialog is visible, the stamp is moved to the current time
            // every frame. The 0.2 second wait therefore only starts counting once loading has
            // ended.
            if(DlgMapLoading.singleton.GetVisible)
            {
                m_OnShowTime = Time.realtimeSinceStartup;
            }

            // Plays only when armed and when more than 0.2 seconds of real time have passed since
            // m_OnShowTime. realtimeSinceStartup ignores the game's time scale, so a paused or
            // slowed game does not hold the effect back. For example, if loading ends at 50.0 s,
            // the effect plays on the first frame after 50.2 s.
            if(m_bShowSuccessEffect && Time.realtimeSinceStartup - m_OnShowTime > 0.2f)
            {
                EffectManager.Instance.PlayOpSuccessEffect();
                // Clearing the flag right after playing makes the effect play once per showing;
                // OnShow is the only place that sets it again.
                m_bShowSuccessEffect = false;
                // The stamp returns to 0, the same value OnShow gives it.
                m_OnShowTime = 0;
            }
                
        }
    }
}
