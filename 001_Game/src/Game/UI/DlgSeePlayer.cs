/*
 * Shows another player's profile. OpenForPlayer stores the target id and shows the dialog, OnShow
 * hides the guild invite button and sends a PlayerDetailRequest, and OnPlayerInfoReply
 * deserializes the reply, spawns a preview model in ActorRegistry slot 1, pairs each equip with
 * its slot data and refreshes. OnRefresh fills the labels, places the model and fills the left and
 * right equip lists from m_PetEquips. The button handlers read the same m_kCharData to open the
 * refinement tip, ship attributes, pet view, pet fusion view or a guild invite. Hiding removes the
 * spawned model, and OnModelLoaded removes it again if loading finishes after the dialog closed.
 */
namespace Game.UI
{


    using System.Collections.Generic;
    using UnityEngine;
    using Game.UI.UICommon;
    using App.Configuration;
    using App.Tiles;
    using Catalog;
    using Core;
    using Flags;
    using Gameplay;
    using Localization;
    using Platform;
    using Records;
    using J;
    using f;

    public class DlgSeePlayer : DlgBase<DlgSeePlayer, DlgSeePlayerBehaviour>
	{
		/// <summary>
		/// Init can run before any model exists; UpdateModel returns early in that case.
		/// </summary>
		public override void Init()
		{
			// A panel without its layout (development mode) has no fixed rows; it gets the equipment slots
			// (DlgBaseProperty's left and right parts) that EquipDataInit fills.
			for (int i = GetBehaviour().m_ItemList_Left.Count; i < DlgBaseProperty.LeftPart.Length; i++) GetBehaviour().m_ItemList_Left.AddListItem();
			for (int i = GetBehaviour().m_ItemList_Right.Count; i < DlgBaseProperty.RightPart.Length; i++) GetBehaviour().m_ItemList_Right.AddListItem();
			UpdateModel();
		}


		public override string fileName
		{
			get
			{
				return StringTable.CachedString3011();
			}
		}
		public override int layer
		{
			get
			{
                return -2;
			}
		}
        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnClose);
            GetBehaviour().m_ItemList_Left.RegisterListOnClickEventHandler(OnEquipListClick);
            GetBehaviour().m_ItemList_Right.RegisterListOnClickEventHandler(OnEquipListClick);

            GetBehaviour().m_Button_StrengthInfo.RegisterClickEventHandler(delegate(IXUIButton btn)
            {
                if (m_kCharData == null)
                {
                    return false;
                }

                // The button toggles: a click shows the tip at the computed refinement level, and
                // a second click while the tip is open hides it.
                if (!DlgBase<DlgTipEquipStr, DlgTipEquipStrBehaviour>.singleton.IsVisible())
                {
                    int iEquipStrLv =  EquipManager.GetEquipStrLv(m_kCharData.eBaseInfo.ToArray());
                    DlgBase<DlgTipEquipStr, DlgTipEquipStrBehaviour>.singleton.ShowLevel(iEquipStrLv, false);
                }
                else
                {
                    DlgBase<DlgTipEquipStr, DlgTipEquipStrBehaviour>.singleton.SetVisible(false);
                }

                return true;
            });

			GetBehaviour().m_Button_ShipInfo.RegisterClickEventHandler(delegate(IXUIButton btn)
			{
				// Returning false before a reply or ship info has arrived leaves the click
				// unhandled.
				if (m_kCharData == null || m_kCharData.shipInfo == null)
				{
					return false;
				}

				// There are three outcomes: no ship shows one server string, a ship without a
				// valid mined level shows another, and otherwise the ship attribute dialog opens
				// for the target id.
				if (m_kCharData.shipInfo.hasShip)
				{
					if (m_kCharData.shipInfo.isMinedLvValid)
					{
						DlgBase<DlgShipExplorationRoleAttr, DlgShipExplorationRoleAttrBehaviour>.singleton.OpenForTarget
						(
							(int)m_kCharData.shipInfo.minedLv,
							(int)m_kCharData.shipInfo.minedLvAdv,
							(int)m_kCharData.shipInfo.typeId,
							m_kCharData.shipInfo.attrList,
							m_dwSee_playerID
						);
					}
					else
					{
						DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.Instance().GetServerString(StringTable.CachedString3012()));
					}
				}
				else
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.Instance().GetServerString(StringTable.CachedString3013()));
                }


                return true;
            });

            GetBehaviour().m_Button_SeePet.RegisterClickEventHandler(delegate(IXUIButton btn)
            {
                // The dialog hides itself before opening the pet view, which also removes the
                // preview model through SetVisible.
                this.SetVisible(false);
                DlgSeePet.singleton.ShowPetBySlot(m_dwSee_playerID);
                return true;
            });
            GetBehaviour().m_Button_InviteGuild.RegisterClickEventHandler(delegate(IXUIButton btn)
            {
                if (m_kCharData != null)
                {
                    GuildBattleManager.Instance().InviteJoinGuild(m_kCharData.strName);
                }

                return true;
            });
            GetBehaviour().m_Button_SeePetIntegrate.RegisterClickEventHandler(delegate(IXUIButton btn)
            {
                this.SetVisible(false);
				DlgSeeIntegrate.singleton.OpenForPlayer(m_dwSee_playerID);
                return true;
            });

        }
        public void SetRoleID(uint roleId) { OpenForPlayer(roleId); }
        public void Show(uint roleId) { OpenForPlayer(roleId); }

        // Another player's profile through the main observe request; its reply opens this dialog.
        public void LookPlayer(uint characterId)
        {
            m_dwSee_playerID = characterId;
            Game.Logic.RoleRelation.Instance.SendObserverFriend(characterId);
        }

        // Fashion, arena rank and brave level of the observed player (RoleRelation's observe reply).
        public void SetDressID(ushort dressId) { m_wDressID = dressId; }
        ushort m_wDressID;
        public ushort m_wArenaRank;
        public byte m_btBraveLevel;

        public void OpenForPlayer(uint characterId )
        {
            m_dwSee_playerID = characterId;
            SetVisible(true);
        }
        #region override
        protected override void OnShow()
        {
            // The invite button stays hidden until a reply arrives; OnRefresh shows it only when
            // the reply's guildId is zero.
            GetBehaviour().m_Button_InviteGuild.SetVisible(false);
            SendMessage(m_dwSee_playerID);
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            if (!visible)
            {
			   // Slot 1u is the same slot OnPlayerInfoReply spawns into, so the preview model does
			   // not outlive the dialog.
			   ActorRegistry.Instance.RemoveSpawned(1u);
			   m_kModel = null;
            }
        }
		#endregion
		/// <summary>
		/// Empty rows with null Data are ignored; any other row is passed to TipManager.
		/// </summary>
		bool OnEquipListClick(IXUIListItem item)
        {
            if (item.Data == null)
            {
                return false;
            }

            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTipsWithoutButtons(item);
            return true;
        }
        #region  CharData
        PlayerInfoReply m_kCharData = null;
        public void OnPlayerInfoReply(EquipSoulData stRev)
        {
            m_kCharData = new PlayerInfoReply();
            m_kCharData.Deserialize(stRev);
			// Any earlier model in slot 1 is removed before spawning, so repeated replies replace
			// the model instead of adding one; OnModelLoaded runs once it is ready.
			ActorRegistry.Instance.RemoveSpawned(1u);
            m_kModel = ActorRegistry.Instance.SpawnEntity(1u, 2, OnModelLoaded);

           
            // Appearance and equips are applied only when the spawned entity is a Player;
            // otherwise the model stays as spawned.
            Player platPlayer = m_kModel as Player;
            if (null != platPlayer)
            {
                platPlayer.SetCharacterID((ushort)m_kCharData.typeId);
                platPlayer.SetAppearance(m_kCharData.appearance, m_kCharData.appearance2);
                platPlayer.Refresh();
                platPlayer.SetEquips(m_kCharData.equips.ToArray());
            }

            // Equips whose part has no matching EquipSlot in eBaseInfo are dropped, so they never
            // appear in the equip lists.
            m_PetEquips.Clear();
            for (int i = 0; i < m_kCharData.equips.Count; i++)
            {
                EquipItemInfo petEquip = m_kCharData.equips[i];

                EquipSlot csCharEquipBaseData = EquPartToBaseData(petEquip.part);

                if (csCharEquipBaseData != null)
                {
                    SCharEquipData kCharEquip = new SCharEquipData();

                    kCharEquip.Data = petEquip;
                    kCharEquip.baseData = csCharEquipBaseData;
                    m_PetEquips.Add(kCharEquip);
                }
            }
            Refresh();
        }
		/// <summary>
		/// Linear search that returns the first slot with the given part, or null when none
		/// matches.
		/// </summary>
		private EquipSlot EquPartToBaseData(byte part)
		{
			foreach (EquipSlot fb in m_kCharData.eBaseInfo)
			{
				if (fb.part == part)
				{
					return fb;
				}
			}
			return null;
		}
        private void OnModelLoaded(EntityBase player)
        {
            // Loading is asynchronous; if the dialog closed in the meantime, the model is removed
            // instead of placed.
            if (!IsVisible())
            {
                ActorRegistry.Instance.RemoveSpawned(1u);
                m_kModel = null;
                return;
            }
            UpdateModel();
        }
        private void UpdateModel()
		{
			// Without a model or its game object there is nothing to place. When the dialog is
			// Prepared, the model moves to the m_Texture_Me position and takes its x scale.
			if (m_kModel == null || m_kModel.GetObj() == null)
            {
                return;
            }
            if (Prepared)
            {
                m_kModel.SetPosition(GetBehaviour().m_Texture_Me.gameObject.transform.position);
                m_kModel.SetScale(GetBehaviour().m_Texture_Me.gameObject.transform.localScale.x);
            }

            Vector3 kOldPos = m_kModel.GetPosition();

            // The model is then placed one unit back along z from that position.
            kOldPos.z = kOldPos.z - 1f;

            m_kModel.SetModelPosition(kOldPos);


        }

        protected override void OnRefresh()
        {
            GetBehaviour().m_Label_PlayerID.SetText(m_dwSee_playerID.ToString());
            UpdateModel();
            EquipDataInit(GetBehaviour().m_ItemList_Left, DlgBaseProperty.LeftPart);
            EquipDataInit(GetBehaviour().m_ItemList_Right, DlgBaseProperty.RightPart);
            // Before the reply (the show's own draw) only the id is drawn; the reply draws the rest.
            if (null != m_kCharData)
            {
                GetBehaviour().m_Label_Name.SetText(m_kCharData.strName);
                GetBehaviour().m_Label_Pro.SetText(AttributeFormatter.GetPro((ushort)m_kCharData.typeId));
                GetBehaviour().m_Label_LV.SetText(m_kCharData.level.ToString());
                GetBehaviour().m_Button_InviteGuild.SetVisible(m_kCharData.guildId == 0);
            }
            
        }

        /// <summary>
        /// part maps list rows to equip parts by index: row i shows the paired equip whose part
        /// equals part[i], or is cleared when there is none. Rows the list lacks are skipped, and a
        /// row whose equip has no ItemData keeps its previous contents.
        /// </summary>
        void EquipDataInit(IXUIList kXUIList, byte[] part)
        {
            for (byte i = 0; i < part.Length; i++)
            {
                IXUIListItem item = kXUIList.GetItemByIndex(i);
                if (item != null)
                {
                    byte kPart = part[i];
                    SCharEquipData kEquip = FindEquipByIndex(kPart);
                    if (null != kEquip)
                    {
                        global::Catalog.ItemData EqTable = global::Catalog.ItemManager.Instance().Find(kEquip.Data.data.info.equipId);
                        if (EqTable != null)
                        {
                            item.SetIconTexture(EqTable.Source().GetIcon());
                            item.DataType = DlgPropertyData.SEquipData;
                            item.Data = kEquip;
                            item.SetQuality(EqTable.Source().GetQuality());
                        }
                    }
                    else
                    {
                        item.Clear();
                    }
                }
            }
			// The label text comes from the EquipManager strength entry for the level computed
			// from eBaseInfo, and falls back to StringTable.ResourceString8 when no entry exists.
			if (null != m_kCharData && m_kCharData.eBaseInfo!=null)
			{
				// 玩家装备炼器等级
				int equipStrLv = EquipManager.GetEquipStrLv(m_kCharData.eBaseInfo.ToArray());
				StatSet shipStrTable =  EquipManager.GetInstance().GetShipStrInfo(equipStrLv);
				
				if (null != shipStrTable)
				{
					GetBehaviour().m_Label_StrengthInfo.SetText(shipStrTable.GetDes());
				}
				else
				{
					GetBehaviour().m_Label_StrengthInfo.SetText(StringTable.ResourceString8());
				}
			}
        }
		/// <summary>
		/// Returns the first paired equip with the given part, or null; EquipDataInit calls it once
		/// per row.
		/// </summary>
		public SCharEquipData FindEquipByIndex(byte part)
		{
			foreach (SCharEquipData kEquip in m_PetEquips)
			{
                if (kEquip.Data.part == part)
                {
                    return kEquip;
                }
   
            }
			return null;
		}
        /// <summary>
        /// 获取镶嵌符文的个数
        /// </summary>
        public int SetOffsetY(int runeOccupationSlot)
        {
            // Counts the target's equips whose plan occupation equals runeOccupationSlot, skipping
            // null entries and entries without data; it returns zero before any reply. For
            // example, a runeOccupationSlot of 3 with two equips of occupation 3 returns 2.
            int iCount = 0;
            if (null == m_kCharData)
            {
                return iCount;

            }

            foreach (EquipItemInfo kEquipInfo in m_kCharData.equips)
            {
                if (null != kEquipInfo && null != kEquipInfo.data)
                {
                    ItemCategory runeTable = global::Catalog.ItemManager.Instance().FindPlan((int)kEquipInfo.data.info.equipId);

                    if (null != runeTable && runeOccupationSlot == runeTable.Source().GetOccupation())
                    {
                        iCount++;
                    }
                }

            }

            return iCount;
        }
        public int GetStrengthLevel()
        {
            if (null == m_kCharData)
            {
                return 0;
            }
            // This is the same level computation the refinement button and label use.
            return EquipManager.GetEquipStrLv(m_kCharData.eBaseInfo.ToArray());
        }
        #endregion
        #region  SendMessage
        private void SendMessage(uint dwPlayerIndex)
        {
            PlayerDetailRequest kUIReq = new PlayerDetailRequest();
            kUIReq.player = dwPlayerIndex;
            NetworkManager.Instance().GetSession().SendCommand(kUIReq);
        }
        #endregion

        #region  uevent   
        bool OnClose(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
        #endregion

        /// <summary>
        /// Equips paired with their slot data, rebuilt on each reply; list rows store these entries
        /// as item data.
        /// </summary>
        System.Collections.Generic.List<SCharEquipData> m_PetEquips = new List<SCharEquipData>();

        /// <summary>
        /// Preview model spawned in slot 1; it is null while the dialog is hidden or before a
        /// reply.
        /// </summary>
        EntityBase m_kModel;

        uint m_dwSee_playerID;
    }
}
