/*
 * Full-size minimap dialog that shows the map texture and, each frame while visible, moves a point
 * sprite to the player's position and heading. A texture name set before the prefab is prepared is
 * cached and applied in Init. Construction registers the dialog with DialogRegistry, and
 * SetVisible mirrors each visibility change there. Closing shows DlgMinimapRadarDynamic and hides
 * this dialog.
 */
using UnityEngine;
using Core;
using Platform;
using Dispatch;
using Gameplay;
using Game.UI.UICommon;




namespace Game.UI
{
    public class DlgMinimap : DlgBase<DlgMinimap, DlgMinimapBehaviour>
    {
        public override string fileName { get { return "Prefabs/UI/DlgMinimap"; } } 
        public override int layer { get { return (int)LayerDepth.Minimap; } }

        public DlgMinimap()
        {
            ServiceLocator<DialogRegistry>.Instance().AddDlg(this);
        }
        

        
        
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            ServiceLocator<DialogRegistry>.Instance().SetVisible(this, visible);
        }

        
        private string m_strMinimapName;

        
        public override void Init()
        {
            //载入地图
            if (null != m_strMinimapName && m_strMinimapName.Length > 0)
            {
                // This reapplies a name cached by SetMinimapTexture while the dialog was
                // unprepared. A null or empty name leaves the texture as the prefab has it.
                this.GetBehaviour().m_Texture_Minimap.SetTexture(m_strMinimapName);
            }
        }

        
        public override void Reset()
        {
            
        }

        
        public override void RegisterEvent()
        {
            this.GetBehaviour().m_ImageButton_Close.RegisterClickEventHandler(this.OnClickClose_ImageButton_Close);
        }
        

        bool OnClickClose_ImageButton_Close(IXUIButton  button)
        {
            // set visible
            DlgMinimapRadarDynamic.singleton.SetVisible(true);
            this.SetVisible(false);
            return true;
        }

        public void SetMinimapTexture(string minimapname)
        {
            // When the dialog is unprepared, the texture is left alone and only the stored name
            // below carries the value to Init.
            if (this.Prepared == true)
            {
                this.GetBehaviour().m_Texture_Minimap.SetTexture(minimapname);
            }

            m_strMinimapName = minimapname;
        }

        internal void UpdatePlayerMarker(EntityBase TargetMole) 
        {
            
            if (this.Prepared == false || null == TargetMole.F())
            {
                return;
            }

            int iMapWidth = MapScaleService.Instance().GetMapWidth();
            if (iMapWidth <= 0)
            {
                return;
            }

            Transform trans = TargetMole.F().transform;
            Vector3 mapPos = Vector3.zero;  
            Vector3 molePos = TargetMole.L();   
            Vector3 relativePos = molePos - mapPos;
            Vector3 posInWorld;
            // The position is normalised to the map width and centred on the texture. For example,
            // with width 512 and x = 384, 384/512 - 0.5 = 0.25, times the texture's x scale, which
            // puts the point a quarter of the texture right of centre. World z drives the marker's
            // y.
            posInWorld.x = (relativePos.x / iMapWidth - 0.5f) * this.GetBehaviour().m_Texture_Minimap.gameObject.transform.localScale.x;
            posInWorld.y = (relativePos.z / iMapWidth - 0.5f) * this.GetBehaviour().m_Texture_Minimap.gameObject.transform.localScale.y;
            posInWorld.z = this.GetBehaviour().m_Sprite_point.gameObject.transform.localPosition.z;
            this.GetBehaviour().m_Sprite_point.gameObject.transform.localPosition = posInWorld;

            Vector3 directionInWorld = this.GetBehaviour().m_Sprite_point.gameObject.transform.localEulerAngles;
            // Each call moves the marker only 10% of the way toward minus the yaw, so it turns
            // over several frames instead of snapping.
            directionInWorld.z = Mathf.LerpAngle(directionInWorld.z, -trans.eulerAngles.y, 0.1f);
            this.GetBehaviour().m_Sprite_point.gameObject.transform.localEulerAngles = directionInWorld;

        }

        
        public override void Update()
        {
            if (this.IsVisible())
            {
                UpdatePlayerMarker(Flags.GameContext.GetInstance());
            }       
        }
    }
}
