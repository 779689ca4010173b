/*
 * Shows a read-only view of one ship's record. ShowShip stores the ShipInfo and makes the dialog
 * visible, and a refresh then runs OnRefresh, UpdateDisplay and RefreshData, which draw the level
 * badge, the rank text and two fleet sections. The fleet with species 1 fills the labels ending in
 * 1 and the Ship_Battle list, and the fleet with species 0 fills the labels ending in 2 and the
 * Ship_Explore list. The stored shipInfo is the only state the methods share, and each step
 * returns early when it is null. The close button hides the dialog.
 */
using UnityEngine;
using System;
using Game.UI;
using Game.UI.UICommon;
using App.Tiles;
using M;
using B;
using c;
using f;


namespace Game.UI
{
    public class DlgSeeShip:DlgBase<DlgSeeShip,DlgSeeShipBehaviour>
    {
        /// <summary>
        /// Stays null until ShowShip is called. While it is null, nothing is drawn.
        /// </summary>
        private ShipInfo shipInfo;
        public override string fileName
        { 
            get { return "Dynamic/PVP/DlgSeeShip"; }
        }

        /// <summary>
        /// Always returns the fixed value -2.
        /// </summary>
        public override int layer 
        { 
            get{ return -2; }
        }

        public override void RegisterEvent()
        {
            // Hooks the close button to BackToLast, which needs m_Button_Close to be set by the
            // behaviour's Init first.
            mBehaviour.m_Button_Close.RegisterClickEventHandler (this.BackToLast);
        }

        public void ShowShip(ShipInfo shipInfo)
        {
            // The field is overwritten even when the argument is null. A null argument does not
            // hide an open dialog, but any later refresh will draw nothing.
            this.shipInfo = shipInfo;
            if (this.shipInfo != null)
            {
                this.SetVisible(true);
            }
        }

        protected override void OnRefresh()
        {
            // Repeats the null check made in UpdateDisplay, because UpdateDisplay can also be
            // called on its own.
            if (shipInfo == null)
                return;
            this.UpdateDisplay();
        }

        protected override void UpdateDisplay()
        {
            if (shipInfo == null)
                return;
            this.RefreshData();
        }

        private void RefreshData()
        {
            // Splits the level into bands of ten, with levels that are exact multiples of ten kept
            // in the lower band. For example, lv 25 gives idx 2 and t 5, so the sprite is
            // "0620029-3". For lv 30, idx is 3 and t is 0, which changes idx to 2, so it also
            // gives "0620029-3". Levels 21 to 30 therefore share one badge.
            int idx = this.shipInfo.lv / 10;
            int t = this.shipInfo.lv % 10;
            if (t == 0) 
            {
                idx--;
                t = 10;
            }
            mBehaviour.m_Sprite_badeg.SetSprite(string.Format("0620029-{0}", idx + 1));
            mBehaviour.m_Label_Level.SetText(ShipManager.Instance().getRankDescribe(shipInfo.lv));
            
            // Fleet species 1 goes to the labels ending in 1 and the Ship_Battle list.
            FleetInfo g = this.GetArmyGroupProto(1);
            if (g != null)
            {
                mBehaviour.m_Label_Battle1.SetText(g.eAbilityValue.ToString());
                mBehaviour.m_Label_Explore1.SetText(g.eAbilityValue2.ToString());
                mBehaviour.m_Label_Puzzle1.SetText(g.eAbilityValue3.ToString());
                // Ship entry i is drawn into list item i. An entry is skipped when its item or its
                // ship config cannot be found.
                for (int i = 0; i < g.vArmyGroup.Count; i++)
                {
                    ShipEntry arm = g.vArmyGroup[i];
                    IXUIListItem item = GetShipByIndex(1, i);
                    // Looks up the ship's config from both its type and its amount.
                    ShipDefinition sConfig = ShipManager.Instance().GetShipConfig(arm.eShipType, arm.eShipAmount);

                    if (arm != null && item != null && sConfig != null)
                    {
                        IXUIObject image = item.GetUIObject("Image_pinzhiquan");
                        if (image != null)
                        {
                            image.SetVisible(false);
                        }

                        item.SetText("Label_Name", sConfig.GetName());
                        item.SetIconTexture(sConfig.getShipImageID());

                        // Adds the species number only for species 2 to 5, so species 3 gives
                        // "jp_bg_3". Any other species keeps the plain "jp_bg_".
                        String spriteName = "jp_bg_";
                        if (sConfig.GetSpecies() >= 2 && sConfig.GetSpecies() <= 5)
                        {
                            spriteName += sConfig.GetSpecies();
                        }
                        IXUISprite sprite = item.GetUIObject("Sprite_Species") as IXUISprite;
                        if (sprite != null)
                        {
                            sprite.SetSprite(spriteName);
                        }

                        IXUIList htlist = item.GetUIObject("List_Technology") as IXUIList;
                        if (htlist != null)
                        {
                            // Clears the list first so that tech entries from an earlier refresh
                            // do not pile up.
                            htlist.Clear();
                            ShipManager.Instance().AddHT(htlist, sConfig);
                        }
                    }
                }
            }
            else
            {
                // With no fleet of this species, the labels show "000". The list items are left as
                // they were, so they keep whatever an earlier refresh drew.
                mBehaviour.m_Label_Battle1.SetText("000");
                mBehaviour.m_Label_Explore1.SetText("000");
                mBehaviour.m_Label_Puzzle1.SetText("000");
            }
            
            // Fleet species 0 goes to the labels ending in 2 and the Ship_Explore list, following
            // the same per-entry steps as the species 1 section.
            FleetInfo g2 = this.GetArmyGroupProto(0);
            if (g2 != null)
            {
                mBehaviour.m_Label_Battle2.SetText(g2.eAbilityValue.ToString());
                mBehaviour.m_Label_Explore2.SetText(g2.eAbilityValue2.ToString());
                mBehaviour.m_Label_Puzzle2.SetText(g2.eAbilityValue3.ToString());
                for (int i = 0; i < g2.vArmyGroup.Count; i++)
                {
                    ShipEntry arm = g2.vArmyGroup[i];
                    IXUIListItem item = GetShipByIndex(0, i);
                    ShipDefinition sConfig = ShipManager.Instance().GetShipConfig(arm.eShipType, arm.eShipAmount);
                    
                    if (arm != null && item != null && sConfig != null)
                    {
                        IXUIObject image = item.GetUIObject("Image_pinzhiquan");
                        if (image != null)
                        {
                            image.SetVisible(false);
                        }
                        item.SetText("Label_Name", sConfig.GetName());
                        item.SetIconTexture(sConfig.getShipImageID());
                        
                        string spriteName = "jp_bg_";
                        if (sConfig.GetSpecies() >= 2 && sConfig.GetSpecies() <= 5)
                        {
                            spriteName += sConfig.GetSpecies();
                        }
                        IXUISprite sprite = item.GetUIObject("Sprite_Species") as IXUISprite;
                        if (sprite != null)
                        {
                            sprite.SetSprite(spriteName);
                        }
                        
                        IXUIList htlist = item.GetUIObject("List_Technology") as IXUIList;
                        if (htlist != null)
                        {
                            htlist.Clear();
                            ShipManager.Instance().AddHT(htlist, sConfig);
                        }
                    }
                }
            }
            else
            {
                // Same placeholder as the species 1 section when no species 0 fleet exists.
                mBehaviour.m_Label_Battle2.SetText("000");
                mBehaviour.m_Label_Explore2.SetText("000");
                mBehaviour.m_Label_Puzzle2.SetText("000");
            }
        }

        /// <summary>
        /// Returns the first fleet in shipInfo whose eSpecies equals the argument. It returns null
        /// when no fleet matches or when no ship is stored.
        /// </summary>
        private FleetInfo GetArmyGroupProto(int species)
        {
            if (shipInfo == null)
                return null;
            foreach (var e in shipInfo.vArmyGroup)
            {
                if (e.eSpecies == species)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// Species 0 maps to Ship_Explore and species 1 to Ship_Battle. Any other value, or a list
        /// field that is null, returns null.
        /// </summary>
        private IXUIListItem GetShipByIndex(int Species, int index)
        {
            IXUIList list = null;
            if (Species == 0)
                list = mBehaviour.m_Ship_Explore;
            else if (Species == 1)
                list = mBehaviour.m_Ship_Battle;

            if (list == null)
                return null;

            IXUIListItem item = list.GetItemByIndex(index);
            return item;
        }

        /// <summary>
        /// Only hides the dialog and keeps shipInfo, then returns true to the click handler.
        /// </summary>
        private bool BackToLast(IXUIButton button)
        {
            this.SetVisible(false);
            return true;
        }
    }
}
