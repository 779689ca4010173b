using System;
using UnityEngine;
using Core;
using Platform;
using Game.UI;
using Game.UI.UICommon;

namespace Game.UI
{
/// <summary>
/// Routes shortcut calls to the desktop or phone dialog, depending on the platform chosen by the
/// base class.
/// </summary>
public class DlgShortcutButtonDynamic  : DlgDynamicBase<DlgShortcutButtonDynamic,IDlgShortcutButtonDynamic> {

        protected override IDlgShortcutButtonDynamic ResolveDynamicInterface(bool isPC)
        {
			if (isPC) {
				return DlgBase<DlgShortcutButton,DlgShortcutButtonBehaviour>.singleton;
			} else {
				return DlgBase<DlgShortcutButtonPhone,DlgShortcutButtonPhoneBehaviour>.singleton;
			}
        }

        public void ShowEquip(UInt64 nkey)
        {
            // Bag key 0 is ignored by both dialogs.
            GetBehaviour.SetKeyCode(nkey);
        }

        public void SetKeyCode(UInt64 nkey) { ShowEquip(nkey); }

        public void SetSkill(uint skillID)
        {
            GetBehaviour.SetSlot(skillID);
        }

        public void ConfirmEquip(bool bConfirm)		// 自动装备
        {
            GetBehaviour.SetLocked(bConfirm);
        }

        /// <summary>
        /// Picks the dialog by IsPC directly, rather than through GetBehaviour.
        /// </summary>
        public void RefreshActive()
        {

            // This must agree with ResolveDynamicInterface's choice. Otherwise the dialog being refreshed is
            // not the one that received the data.
            if (ServiceLocator<UIFactory>.Get().IsPC())
            {
                DlgBase<DlgShortcutButton,DlgShortcutButtonBehaviour>.singleton.Refresh();
            }
            else
            {
                DlgBase<DlgShortcutButtonPhone,DlgShortcutButtonPhoneBehaviour>.singleton.Refresh();
            }

        }
 }
}
