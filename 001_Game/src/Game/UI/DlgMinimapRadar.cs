/*
 * Radar variant of the minimap. It shows the player's coordinates, the current line, the map name
 * and a scrolling radar texture, with one list item per tracked entity. Update runs at most twice
 * per second: it rescales and offsets the radar texture so the player's map position sits at
 * Base's origin, turns Sprite_Me by the player's yaw, rebuilds the entity list and repositions
 * every item. Items are kept in m_radarMolesMap so they are reused between passes and deleted only
 * once their entity leaves ActorRegistry. Clicking the radar may open the world map, and the line
 * button asks Login for line info.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Core;
using Platform;
using Dispatch;
using Gameplay;
using Localization;
using App.Configuration;
using App.Tiles;
using Game.UI.UICommon;


namespace Game.UI
{
    public class DlgMinimapRadar : DlgBase<DlgMinimapRadar, DlgMinimapRadarBehaviour>, IDlgMinimapRadarDynamic, IDlgDynamic
    {
        public override string fileName { get { return "Prefabs/UI/DlgMinimapRadar"; } } 
        public override int layer { get { return (int)LayerDepth.Minimap; } }
        public override bool Persist { get { return true; } }

        /// <summary>
        /// This is set when the dialog is constructed, so the first Update pass waits half a second
        /// from that moment.
        /// </summary>
        float m_fLastMolePosUpdateTime = Time.time;  
        const int kMoleRadarMaxCount = 10;
        /// <summary>
        /// Keyed by each entity's f() value and holding that entity's radar list item.
        /// UpdateMoleRadar rebuilds the map but carries over items for entities still present.
        /// </summary>
        Dictionary<uint, IXUIListItem> m_radarMolesMap = new Dictionary<uint, IXUIListItem>();

        public DlgMinimapRadar()
        {

        }

        
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            ServiceLocator<DialogRegistry>.Instance().SetVisible(this, visible);         
        }

        
        public override void Init()
        {
            Refresh();

            // Base's z rotation comes from the heading provider, so the radar texture, player
            // marker and entity items under Base rotate together.
            Vector3 localEuler = this.GetBehaviour().m_Base.gameObject.transform.localEulerAngles;
            localEuler.z = HeadingProvider.Instance().GetHeading();
            this.GetBehaviour().m_Base.gameObject.transform.localEulerAngles = localEuler;
        }
        
        
        public override void Reset()
        {

        }

        
        public override void RegisterEvent()
        {
            this.GetBehaviour().m_Sprite_Radar.RegisterSpriteClickEventHandler(OnClick_Sprite_Radar);
            this.GetBehaviour().m_Button_ChangeLine.RegisterClickEventHandler(OnClick_ChangeLine);
        }


        protected override void RefreshMapInfo()
        {
            // A null map info leaves both the name label and the texture as they were. The map is
            // SceneManager's, where it is set.
            MapInfo mapInfo = MapInfoManager.Instance().GetMapInfo(SceneManager.Instance.MapId);
            if (mapInfo == null)
            {
                return;
            }

            // Types 0, 1 and 2 each put a different StringTable prefix before the map name; any
            // other type shows the bare name.
            switch (mapInfo.GetMapType())
            {
                case 0:
                    this.GetBehaviour().m_Label_MapName.SetText(StringTable.aau() + mapInfo.GetMapName());
                    break;
                case 1:
                    this.GetBehaviour().m_Label_MapName.SetText(StringTable.aaV() + mapInfo.GetMapName());
                    break;
                case 2:
                    this.GetBehaviour().m_Label_MapName.SetText(StringTable.aav() + mapInfo.GetMapName());
                    break;
                default:
                    this.GetBehaviour().m_Label_MapName.SetText(mapInfo.GetMapName());
                    break;

            }

            this.GetBehaviour().m_Texture_Radarmap.SetTexture(mapInfo.GetRadarTexture());
        }
        

        bool OnClick_Sprite_Radar(IXUISprite sprite)
        {
            // The world map only opens when the player's level reaches kMoleRadarMaxCount (10);
            // the level is PlayerRole's, where it is set.
            if (PlayerRole.Instance.Level >= kMoleRadarMaxCount)
            {
                DlgWorldMap.singleton.OpenForCall();
            }

            return true;
        }

        bool OnClick_ChangeLine(IXUIButton button)
        {
            // This only requests line info. The displayed number comes from Login.LineId, which
            // Update writes to Label_Line on every pass.
            Game.Logic.Login.Instance.GetLineInfo();      
            return true;
        }

        public void SetZoomLevel(int visibleNumber)
        {
            Refresh();
        }

        /// <summary>
        /// Does nothing until the dialog is prepared. After that it reruns Init, which refreshes
        /// the dialog and reapplies the heading rotation to Base.
        /// </summary>
        public void SetScale(float minimapScale)
        {
            if (this.Prepared == false)
            {
                return;
            }

            Init();
        }

        
        public override void Update()
        {
            if(!ClientState.GetInstance().IsPlaying())
            {
                return;
            }
            
            if (Time.time - m_fLastMolePosUpdateTime < 0.5f) 
            {
                return;
            }

            // The timestamp advances before the prepared and F() checks, so an unprepared dialog
            // still uses up the half-second slot.
            m_fLastMolePosUpdateTime = Time.time;

            if (this.Prepared == false)
            {
                return;
            }

            if (null == Flags.GameContext.GetInstance().F())
            {
                return;
            }

            float fX = Flags.GameContext.GetInstance().L().x;
            float fZ = Flags.GameContext.GetInstance().L().z;

            this.GetBehaviour().m_Label_PosX.SetText(fX.ToString(StringTable.aaW()));
            this.GetBehaviour().m_Label_PosY.SetText(fZ.ToString(StringTable.aaW())); 

            int iMapWidth = MapScaleService.Instance().GetMapWidth();

            // A zero width skips texture scaling and offset, but Sprite_Me rotation and the entity
            // list still update.
            if (iMapWidth != 0)
            {
                float scaleX = 0;
                float scaleY = 0; 
                // The texture scale is width/26 × 200, falling back to 200 for a negative width.
                // For example, width 520 gives 20 × 200 = 4000.
                scaleX = iMapWidth / 26f;
                scaleY = iMapWidth / 26f; 
                scaleX = scaleX > 0 ? scaleX : 1.0f;
                scaleY = scaleY > 0 ? scaleY : 1.0f;       
                Vector3 trs = this.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale;
                trs.x = scaleX * 200;
                trs.y = scaleY * 200;
                this.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale = trs;


                // The texture is offset opposite to the player's normalised position. For example,
                // x = 390 on width 520 gives px = 0.75 and localPos.x = -(0.75 - 0.5) × 4000 =
                // -1000.
                float px = Flags.GameContext.GetInstance().L().x / iMapWidth;
                float pz = Flags.GameContext.GetInstance().L().z / iMapWidth;   
                Vector3 localPos = this.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localPosition;
                localPos.x = -(px - 0.5f) * trs.x;
                localPos.y = -(pz - 0.5f) * trs.y;
                this.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localPosition = localPos;
            }
	        
            Transform trans = Flags.GameContext.GetInstance().F().transform;
            Vector3 localEuler = this.GetBehaviour().m_Sprite_Me.gameObject.transform.localEulerAngles;
            localEuler.z = -trans.eulerAngles.y;
            this.GetBehaviour().m_Sprite_Me.gameObject.transform.localEulerAngles = localEuler;

            // The entity pass must come after the texture scale is set, because
            // UpdateMolesPosition reads that scale.
            UpdateMoleRadar();
            this.GetBehaviour().m_Label_Line.SetText(Game.Logic.Login.Instance.LineId.ToString());
        }

        void UpdateMoleRadar()
        {

            // The first pass prunes the map. Entries whose entity is still in ActorRegistry move
            // to a fresh map, and entries whose entity is gone have their list item deleted.
            Dictionary<uint, IXUIListItem> tmpRadarMolesMap = new Dictionary<uint, IXUIListItem>();

            foreach (KeyValuePair<uint, IXUIListItem> pair in m_radarMolesMap)
            {
                if (pair.Value != null)
                {
                    if (Flags.ActorRegistry.GetInstance().GetEntity(pair.Key) != null)
                    {
                        tmpRadarMolesMap.Add(pair.Key, pair.Value);
                    }
                    else
                    {
                        this.GetBehaviour().m_List_Player.DelListItem(pair.Value);
                    }
                }

            }
            m_radarMolesMap.Clear();
            m_radarMolesMap = tmpRadarMolesMap;

            // With no map info for the session's map id, no items are added and no positions are
            // updated this pass, though pruning has already happened.
            MapInfo mapInfo = MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.Instance().GetMapId());
            if (mapInfo == null)
            {
                return;
            }

            IXUIListItem item;
            EntityBase mole;

            foreach (KeyValuePair<uint, EntityBase> pair in Flags.ActorRegistry.GetInstance().GetEntities())
            {
                // An entity gets a new item only if it has none yet and Y(), aA(), aa() and Z()
                // are all false. The next check further requires y() to be false or
                // TeamService.A().B() to be true for its f() value.
                if(pair.Value != null && !m_radarMolesMap.ContainsKey(pair.Value.f()) && !pair.Value.Y() && !pair.Value.aA() && !pair.Value.aa() && !pair.Value.Z())
                {
                    if(!pair.Value.y() || TeamService.A().B(pair.Value.f()))
                    {
                        // If AddListItem returns null, no map entry is made, so the entity is
                        // tried again on the next pass.
                        item = this.GetBehaviour().m_List_Player.AddListItem();
                        if (item != null)
                        {
                            mole = pair.Value;
                            // z() takes priority. Otherwise y() gets one sprite on map types 0 and
                            // 1 or when TeamService.A().b() finds the entity, and another sprite
                            // in all other cases. An entity matching none of these keeps the
                            // item's existing sprite.
                            if (mole.z())
                            {
                                item.Sprites[0].SetSprite(StringTable.aaw());
                            }
                            else if(mole.y())
                            {
                                if(mapInfo.GetMapType()==0||mapInfo.GetMapType()==1)
                                {
                                    item.Sprites[0].SetSprite(StringTable.aaX());
                                }
                                else if( TeamService.A().b(mole.f())!=null)
                                {
                                    item.Sprites[0].SetSprite(StringTable.aaX());
                                }
                                else
                                {
                                    item.Sprites[0].SetSprite(StringTable.aax());
                                }
                            }
                            else if (mole.Z())
                            {
                                item.Sprites[0].SetSprite(StringTable.aaY());
                            }
                            
                            item.UId = mole.f();
                            m_radarMolesMap.Add(mole.f(), item);        
                        }
                    }
                }
            }

            IXUIListItem listItem;

            for (int i = 0; i < this.GetBehaviour().m_List_Player.Count; ++i)
            {
                listItem = this.GetBehaviour().m_List_Player.GetItemByIndex(i);

                if (listItem != null)
                {
                    UpdateMolesPosition(listItem, true);      
                }
            }
        }

        /// <summary>
        /// Places one item relative to the player. The offset is divided by half the map width,
        /// clamped to the unit circle, then multiplied by half the radar texture's scale. For
        /// example, with width 520 and texture scale 4000, an entity 130 units east gives 130/260 =
        /// 0.5 and x = 0.5 × 0.5 × 4000 = 1000. One 520 units away is clamped to 1 and pinned at
        /// 2000, the rim.
        /// </summary>
        void UpdateMolesPosition(IXUIListItem _item, bool bOuterFix)      
        {
            if (_item == null || (_item.gameObject == null))
            {
                return;
            }

            Transform itemTrans = _item.gameObject.transform;
            if (itemTrans == null)
            {
                return;
            }  
            
            EntityBase mole = Flags.ActorRegistry.GetInstance().GetEntity(_item.UId);
            if (mole == null)
            {
                return;
            }

            if (null == mole.F())
            {
                return;
            }


            int iMapWidth = MapScaleService.Instance().GetMapWidth();

            if (iMapWidth <= 0)
            {
                return;
            }

            float fDistanceRate = iMapWidth * 0.5f;

            Transform trans = mole.F().transform;

            Vector3 posInWorld;     
            Vector3 myLocation = Flags.GameContext.GetInstance().L(); 

            Vector3 molePos = mole.L();   
            Vector3 relativePos = molePos - myLocation;
            posInWorld.x = relativePos.x / fDistanceRate;
            posInWorld.y = relativePos.z / fDistanceRate;  
            posInWorld.z = 0;

            // Clamping keeps distant entities on the rim in their true direction rather than
            // placing them past the texture's edge.
            if (posInWorld.sqrMagnitude > 1f)      
            {
                posInWorld.Normalize();
            }

            posInWorld.x = posInWorld.x * 0.5f * this.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale.x;
            posInWorld.y = posInWorld.y * 0.5f * this.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale.y;
            posInWorld.z = itemTrans.localPosition.z;
            itemTrans.localPosition = posInWorld;
        }
    }
}
