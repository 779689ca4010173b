/*
 * Drives the top-right radar: the map name and radar texture, the player's coordinates and facing,
 * the current line, and markers for nearby entities. While the client is playing, Update does this
 * work at most once every half second. It scales and shifts the map texture from the map width so
 * the player's point sits at the Base group's origin, then rotates the player arrow and calls
 * RefreshPlayerMarkers. RefreshPlayerMarkers keeps playerItems in step with the actor registry,
 * adding and deleting list items. UpdateMarkerPosition then places each marker by its offset from
 * the player, held inside the radar's rim.
 */
namespace Game.UI
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using App.Configuration;
    using App.Tiles;
    using Core;
    using Dispatch;
    using Gameplay;
    using Localization;
    using global::Platform;

    public class DlgMinimapRadarPhone : DlgBase<DlgMinimapRadarPhone, DlgMinimapRadarPhoneBehaviour>, IDlgMinimapRadarDynamic, IDlgDynamic
    {
        private const int WorldMapMinLevel = 10;
        /// <summary>
        /// Maps an entity id to its marker item; rebuilt in RefreshPlayerMarkers so it only keeps
        /// ids that still resolve through FindPlayer.
        /// </summary>
        private Dictionary<uint, UICommon.IXUIListItem> playerItems = new Dictionary<uint, UICommon.IXUIListItem>();
        /// <summary>
        /// Starts at the time the dialog object is created, so the first radar pass comes half a
        /// second after that.
        /// </summary>
        private float lastUpdateTime = Time.time;

        public override string fileName
        {
            get
            {
                return StringTable.GetMinimapRadarPhoneFile();
            }
        }

        public override int layer
        {
            get
            {
                return 3;
            }
        }

        public override bool Persist
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Also reports the new visibility to the DialogRegistry, after the base class has applied
        /// it.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            ServiceLocator<DialogRegistry>.Instance.SetDialogVisible(this, visible);
        }

        /// <summary>
        /// Refreshes content, then turns the Base group about z to the current heading; the arrow,
        /// markers and map texture under Base turn with it.
        /// </summary>
        public override void Init()
        {
            this.Refresh();
            Vector3 localEulerAngles = base.GetBehaviour().m_Base.gameObject.transform.localEulerAngles;
            localEulerAngles.z = HeadingProvider.Instance().GetHeading();
            base.GetBehaviour().m_Base.gameObject.transform.localEulerAngles = localEulerAngles;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Sprite_Radar.RegisterSpriteClickEventHandler(new UICommon.SpriteClickEventHandler(this.OnRadarClick));
            base.GetBehaviour().m_Button_ChangeLine.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnChangeLineClick));
        }

        protected override void RefreshMapInfo()
        {
            // With no map info for the current map id, neither the name label nor the texture
            // changes.
            MapInfo mapInfo = MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.Instance().GetMapId());
            if (mapInfo != null)
            {
                switch (mapInfo.GetMapType())
                {
                    // Map types 0, 1 and 2 each get their own name prefix from the string table;
                    // any other type shows the bare name.
                    case 0:
                        base.GetBehaviour().m_Label_MapName.SetText(StringTable.GetMapTypePrefix0() + mapInfo.GetMapName());
                        break;

                    case 1:
                        base.GetBehaviour().m_Label_MapName.SetText(StringTable.GetMapTypePrefix1() + mapInfo.GetMapName());
                        break;

                    case 2:
                        base.GetBehaviour().m_Label_MapName.SetText(StringTable.GetMapTypePrefix2() + mapInfo.GetMapName());
                        break;

                    default:
                        base.GetBehaviour().m_Label_MapName.SetText(mapInfo.GetMapName());
                        break;
                }
                base.GetBehaviour().m_Texture_Radarmap.SetTexture(mapInfo.GetRadarTexture());
            }
        }

        private bool OnRadarClick(UICommon.IXUISprite sprite)
        {
            // Players below level 10 get no response, yet the click is still reported as handled.
            if (Flags.GameContext.GetMainPlayer().GetLevel() >= 10)
            {
                DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenForCall();
            }
            return true;
        }

        private bool OnChangeLineClick(UICommon.IXUIButton button)
        {
            // The line button asks for the line info; the line label is refreshed later from
            // Login.LineId in Update.
            Game.Logic.Login.Instance.GetLineInfo();
            return true;
        }

        public void SetZoomLevel(int zoomLevel)
        {
            this.Refresh();
        }

        public void SetScale(float scale)
        {
            // Re-applies the refresh and heading rotation through Init, but only once the dialog
            // is prepared.
            if (base.Prepared)
            {
                this.Init();
            }
        }

        public override void Update()
        {
            if (ClientState.GetInstance().IsPlaying())
            {
                // Throttles all radar work to one pass per half second; lastUpdateTime moves only
                // when a pass runs, so ticks outside the Playing state don't push it forward.
                if (Time.time - this.lastUpdateTime >= 0.5f)
                {
                    this.lastUpdateTime = Time.time;
                    // Needs the main player's game object, because the arrow rotation further down
                    // reads its transform.
                    if (base.Prepared && (null != Flags.GameContext.GetMainPlayer().GetGameObject()))
                    {
                        float x;
                        float z;
                        // World x goes to PosX and world z to PosY, so the ground plane's z axis
                        // is shown as the second map coordinate.
                        base.GetBehaviour().m_Label_PosX.SetText(((float) (x = Flags.GameContext.GetMainPlayer().GetPosition().x)).ToString(StringTable.GetPositionFormat()));
                        base.GetBehaviour().m_Label_PosY.SetText(((float) (z = Flags.GameContext.GetMainPlayer().GetPosition().z)).ToString(StringTable.GetPositionFormat()));
                        int num3 = MapScaleService.Instance().GetMapWidth();
                        // A zero map width skips the texture layout, which divides by it; the
                        // arrow, markers and line label are still updated.
                        if (num3 != 0)
                        {
                            float num4;
                            float num6;
                            // Texture scale is width / 26 * 200 on each axis, with a non-positive
                            // quotient replaced by 1. Example: width 260 gives 10, so localScale
                            // becomes 2000 on x and y.
                            float num2 = num3 / 26f;
                            float num5 = num3 / 26f;
                            num2 = (num2 <= 0f) ? ((float) 1f) : ((float) num2);
                            num5 = (num5 <= 0f) ? ((float) 1f) : ((float) num5);
                            Vector3 localScale = base.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale;
                            localScale.x = num2 * 200f;
                            localScale.y = num5 * 200f;
                            base.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale = localScale;
                            // The player's position as a fraction of the map width, 0 to 1 while
                            // inside the map.
                            num4 = Flags.GameContext.GetMainPlayer().GetPosition().x / num3;
                            num6 = Flags.GameContext.GetMainPlayer().GetPosition().z / num3;
                            Vector3 localPosition = base.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localPosition;
                            // Moves the texture so the player's fraction lands on the origin: with
                            // scale 2000 and player x 65 on a 260-wide map, the fraction 0.25
                            // gives localPosition.x = -(0.25 - 0.5) * 2000 = 500.
                            localPosition.x = -(num4 - 0.5f) * localScale.x;
                            localPosition.y = -(num6 - 0.5f) * localScale.y;
                            base.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localPosition = localPosition;
                        }
                        Transform transform = Flags.GameContext.GetMainPlayer().GetGameObject().transform;
                        Vector3 localEulerAngles = base.GetBehaviour().m_Sprite_Me.gameObject.transform.localEulerAngles;
                        // Negated so the arrow, turning about the UI z axis, shows the same
                        // turning direction as the player's world yaw about y.
                        localEulerAngles.z = -transform.eulerAngles.y;
                        base.GetBehaviour().m_Sprite_Me.gameObject.transform.localEulerAngles = localEulerAngles;
                        this.RefreshPlayerMarkers();
                        base.GetBehaviour().m_Label_Line.SetText(Game.Logic.Login.Instance.LineId.ToString());
                    }
                }
            }
        }

        private void RefreshPlayerMarkers()
        {
            // Surviving markers are copied into a fresh dictionary, and the old one is only
            // cleared afterwards, because a dictionary can't be changed while it is being
            // enumerated.
            Dictionary<uint, UICommon.IXUIListItem> dictionary = new Dictionary<uint, UICommon.IXUIListItem>();
            foreach (KeyValuePair<uint, UICommon.IXUIListItem> pair in this.playerItems)
            {
                // Entries whose item is null are dropped without touching the list widget.
                if (pair.Value != null)
                {
                    if (Flags.ActorRegistry.Instance.FindPlayer(pair.Key) != null)
                    {
                        dictionary.Add(pair.Key, pair.Value);
                        continue;
                    }
                    // The entity is gone from the registry, so its row is deleted from the list
                    // widget as well as the map.
                    base.GetBehaviour().m_List_Player.DelListItem(pair.Value);
                }
            }
            this.playerItems.Clear();
            this.playerItems = dictionary;
            MapInfo mapInfo = MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.Instance().GetMapId());
            // Without map info, no new markers are added and none are repositioned.
            if (mapInfo != null)
            {
                foreach (KeyValuePair<uint, EntityBase> pair2 in Flags.ActorRegistry.Instance.GetAllPlayers())
                {
                    UICommon.IXUIListItem item;
                    // Skips null entries, ids that already have a marker, and entities that are
                    // self, dead, hidden or monsters.
                    if (((pair2.Value != null) && !this.playerItems.ContainsKey(pair2.Value.GetId())) && ((!pair2.Value.IsSelf() && !pair2.Value.IsDead()) && (!pair2.Value.IsHidden() && !pair2.Value.IsMonster())))
                    {
                        // Players who are not teammates are skipped, so only teammates get player
                        // markers; entities that are not players, such as NPCs, pass through.
                        if (pair2.Value.IsPlayer() && !TeamService.Instance().IsTeammate(pair2.Value.GetId()))
                        {
                            continue;
                        }
                        if ((item = base.GetBehaviour().m_List_Player.AddListItem()) != null)
                        {
                            EntityBase player = pair2.Value;
                            if (player.IsNpc())
                            {
                                item.Sprites[0].SetSprite(StringTable.GetNpcMarkerSprite());
                            }
                            else if (player.IsPlayer())
                            {
                                // On map types 0 and 1, every shown player gets the teammate
                                // sprite; on other types the sprite depends on whether FindMember
                                // finds them.
                                if ((mapInfo.GetMapType() == 0) || (mapInfo.GetMapType() == 1))
                                {
                                    item.Sprites[0].SetSprite(StringTable.GetTeammateMarkerSprite());
                                }
                                else if (TeamService.Instance().FindMember(player.GetId()) != null)
                                {
                                    item.Sprites[0].SetSprite(StringTable.GetTeammateMarkerSprite());
                                }
                                else
                                {
                                    item.Sprites[0].SetSprite(StringTable.GetPlayerMarkerSprite());
                                }
                            }
                            else if (player.IsMonster())
                            {
                                item.Sprites[0].SetSprite(StringTable.GetMonsterMarkerSprite());
                            }
                            // UId ties the row back to the entity, which UpdateMarkerPosition
                            // looks up again by this id.
                            item.UId = player.GetId();
                            this.playerItems.Add(player.GetId(), item);
                        }
                    }
                }
                // Walks every row in the list widget, not only new ones, so existing markers move
                // on each pass.
                for (int i = 0; i < base.GetBehaviour().m_List_Player.Count; i++)
                {
                    UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_Player.GetItemByIndex(i);
                    if (itemByIndex != null)
                    {
                        this.UpdateMarkerPosition(itemByIndex, true);
                    }
                }
            }
        }

        private void UpdateMarkerPosition(UICommon.IXUIListItem item, bool clamp)
        {
            // Rows without a game object or transform are skipped.
            if (((item != null) && !(item.gameObject == null)) && !(item.gameObject.transform == null))
            {
                Transform transform = item.gameObject.transform;
                EntityBase player = Flags.ActorRegistry.Instance.FindPlayer(item.UId);
                if (player != null)
                {
                    if (!(null == player.GetGameObject()))
                    {
                        int num = MapScaleService.Instance().GetMapWidth();
                        // A non-positive map width leaves the marker where it was.
                        if (num > 0)
                        {
                            float num2 = num * 0.5f;
                            Vector3 pos = Flags.GameContext.GetMainPlayer().GetPosition();
                            Vector3 vector5 = player.GetPosition();
                            // Offset from the main player in world x and z, divided by half the
                            // map width so that 1 means half a map away.
                            Vector3 vector2 = vector5 - pos;
                            Vector3 vector6 = new Vector3 {
                                x = vector2.x / num2,
                                y = vector2.z / num2,
                                z = 0f
                            };
                            // Offsets beyond the unit circle are cut back to length 1, pinning far
                            // entities to the rim. Example with width 200: an offset of (50, 100)
                            // becomes (0.5, 1.0), squared length 1.25, normalized to about (0.447,
                            // 0.894).
                            if (vector6.sqrMagnitude > 1f)
                            {
                                vector6.Normalize();
                            }
                            // Half the texture's scale is the rim radius: with width 200 the scale
                            // is 200 / 26 * 200 ≈ 1538, so x becomes 0.447 * 0.5 * 1538 ≈ 344.
                            vector6.x = ((vector6.x * 0.5f) * base.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale.x) * 1f;
                            vector6.y = ((vector6.y * 0.5f) * base.GetBehaviour().m_Texture_Radarmap.gameObject.transform.localScale.y) * 1f;
                            // Keeps the row's own depth.
                            vector6.z = transform.localPosition.z;
                            transform.localPosition = vector6;
                        }
                    }
                }
            }
        }
    }
}
