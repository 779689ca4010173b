/*
 * Shows a list of recipe choices and passes the chosen recipe's ID back to the magic box dialog.
 * ShowRecipes stores the IDs, then either refreshes the dialog or makes it visible. RefreshList
 * turns each ID into a list row through MagicRecipeTable. Clicking a row selects that recipe and
 * hides this dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using D;

namespace Game.UI
{
    public class DlgMagicRecipe : DlgBase<DlgMagicRecipe, DlgMagicRecipeBehaviour>
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy, and stays null until ShowRecipes is first
        /// called.
        /// </summary>
        List<int> recipeIDs = null;

        public override string fileName
        {
            get
            {
                return "Magic/DlgMagicRecipe";
            }
        }

        protected override void OnRefresh()
        {
            UpdateUIStyle();
        }

        public override int layer
        {
            get
            {
                return -2;
            }
        }

        public void ShowRecipes(List<int> pRecipeID)
        {
            recipeIDs = pRecipeID;
            // If the dialog is already shown, it rebuilds the UI directly; otherwise this path
            // only calls SetVisible(true).
            if (this.IsVisible())
            {
                UpdateUIStyle();
            }
            else
            {
                SetVisible(true);
            }
        }

        protected override void RefreshList()
        {
            // With no IDs set, the list is left unchanged rather than cleared.
            if (recipeIDs != null)
            {
                behaviour.m_List_Button_Option.Clear();
                foreach (int key in recipeIDs)
                {
                    GrailConfig cfgData = MagicRecipeTable.GetInstance().GetConfig(key);
                    // IDs without a config are skipped, so the list can end up with fewer rows
                    // than IDs; for example, IDs {3, 99} where only 3 has a config give one row.
                    if (cfgData != null)
                    {
                        IXUIListItem listItemNew = behaviour.m_List_Button_Option.AddListItem();
                        if (listItemNew != null)
                        {
                            listItemNew.SetText(0, cfgData.GetName());
                            // The row's Id stores the recipe ID, which the click handler reads
                            // back.
                            listItemNew.Id = cfgData.GetId();
                        }
                    }
                }
            }
        }

        public override void RegisterEvent()
        {
            // Two ListOnClickEventHandler overloads exist; which one binds here depends on the
            // delegate type RegisterListOnClickEventHandler takes.
            behaviour.m_List_Button_Option.RegisterListOnClickEventHandler(ListOnClickEventHandler);
        }

        private bool ListOnClickEventHandler(IXUIButton button)
        {
            return true;
        }

        /// <summary>
        /// A null item returns true without selecting anything; otherwise the recipe is selected
        /// first and then this dialog is hidden.
        /// </summary>
        private bool ListOnClickEventHandler(IXUIListItem listItem)
        {
            if (listItem == null)
            {
                return true;
            }
            DlgMagicBox.singleton.SelectRecipe(listItem.Id);
            SetVisible(false);
            return true;
        }
    }
}
