/*
 * Assigns a guild office to a member. ShowFor records the target role and opens the dialog. Init
 * fills the list with one row per office from GuildOfficeDataManager, and each row's Id holds the
 * office id. OK reads the selected row's Id and sends it, with the stored role, through
 * GuildBattleManager.ReqSetOffer, then hides the dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Network;
using Localization;
using Records;
using App.Tiles;
using App.Configuration;

namespace Game.UI
{
    public class DlgGuildAppoint : DlgBase<DlgGuildAppoint, DlgGuildAppointBehaviour>
    {
        /// <summary>
        /// Kept from the latest ShowFor until the next one, so OK always targets the most recently
        /// requested member.
        /// </summary>
        private uint _roleID = 0;
        private byte _officeId = 0;

        public override string fileName
        {
            get
            {
                return "GuildSystem/DlgGuildAppoint";
            }
        }

        public override int layer
        {
            get
            {
                return -2;
            }
        }

        public override void Init()
        {
            // Rows are added without clearing the list first, so every call to Init appends a full
            // set of offices again.
            foreach(GuildOfficeData data in GuildOfficeDataManager.getInstance().GetOfficeData())
            {
                IXUIListItem xlist = this.GetBehaviour().m_List.AddListItem();
                xlist.Id = data.id;
                xlist.SetText(StringTable.CachedString2159(),data.name);
                xlist.SetText(StringTable.CachedString2521(), data.des);
            }

        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            this.GetBehaviour().m_ImageButton_OK.RegisterClickEventHandler(OnBtnOk);
            this.GetBehaviour().m_ImageButton_Cancel.RegisterClickEventHandler(OnBtnCancel);
        }

        public void ShowFor(uint roleID)
        {
            _roleID = roleID;
            this.SetVisible(true);
        }

       override protected void OnRefresh()
        {
        }

        private bool OnBtnOk(IXUIButton button)
        {
            IXUIListItem xlist = this.GetBehaviour().m_List.GetSelectedItem();
            // With no row selected, a localized system message goes to chat and false is returned.
            // The dialog stays open so the player can pick an office.
            if (xlist == null)
            {
                ChatManager.GetInstance().AddSystemMessage(TextLocalizer.GetInstance().GetText(StringTable.CachedString2522()));

                return false;
            }
            _officeId = (byte)xlist.Id;
            GuildBattleManager.GetInstance().ReqSetOffer(_roleID,_officeId );
            DlgGuildAppoint.singleton.SetVisible(false);
            return true;
        }

        private bool OnBtnCancel(IXUIButton button)
        {
            SetVisible(false);

            return true;
        }
    }
}
