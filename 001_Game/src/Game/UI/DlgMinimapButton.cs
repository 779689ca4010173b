/*
 * Small minimap button dialog. Clicking its sprite shows DlgMinimapRadarDynamic and hides the
 * button; Init and Reset do nothing.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgMinimapButton : DlgBase<DlgMinimapButton, DlgMinimapButtonBehaviour>
    {
        public override string fileName { get { return "Prefabs/UI/DlgMinimapButton"; } }
        public override int layer { get { return (int)LayerDepth.Minimap; } }

        

        public override void Init()
        {

        }

        
        public override void Reset()
        {

        }

        
        public override void RegisterEvent()
        {
            // This needs m_Sprite_MinimapButton to be non-null, and the behaviour backfills it
            // only when factory protection is on.
            this.GetBehaviour().m_Sprite_MinimapButton.RegisterSpriteClickEventHandler(OnClickMinimapSprite);
        }

        bool OnClickMinimapSprite(IXUISprite sprite)
        {
            DlgMinimapRadarDynamic.singleton.SetVisible(true);
            SetVisible(false);
            return true;
        }
    }
}
