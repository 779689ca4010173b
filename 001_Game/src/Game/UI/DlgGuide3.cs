/*
 * Guide dialog that hides itself when its background mask sprite is clicked.
 */
using UnityEngine;
using Game.UI.UICommon;
using Localization;
namespace Game.UI
{
    public class DlgGuide3 : DlgBase<DlgGuide3, DlgGuide3Behaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.DlgGuide3FileName();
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
            // This needs the behaviour's Init to have run. Outside production a missing mask
            // leaves the field null, and this call then throws.
            GetBehaviour().m_Sprite_Mask_BG.RegisterSpriteClickEventHandler(OnClickClose);

        }

        bool OnClickClose(IXUISprite iSp)
        {
            SetVisible(false);
            return true;
        }
    }
}
