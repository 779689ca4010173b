/*
 * Shows damage text prefixed with a localized ward-off string, which is fetched once per manager
 * when it is constructed.
 */
using UnityEngine;

using Game.UI.UICommon;
using Gameplay;
using LocalPlayer = Game.Character;
using Localization;
using Flags;

namespace Game.UI
{
    class WardOffFlyTextManager : DamageFlyTextManager
    {
        private string wardOffStr = string.Empty;

        public WardOffFlyTextManager(IXUIList _xList):base(_xList)
        {
            wardOffStr = NetworkManager.Get().GetText( StringTable.MonsterResistWardOff() );
        }

        protected override void FormatEntityText(FlyTextEntity fte, string damageStr, LocalPlayer player)
        {
	        base.FormatEntityText(fte, damageStr, player);

            // This runs after the base formatting, so it replaces the name label's text.
            fte.GetNameLabel().SetText(wardOffStr + damageStr);

        }

    }
}
