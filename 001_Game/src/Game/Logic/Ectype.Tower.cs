/*
 * Runs the client side of a single-player tower floor: it owns one SingleRoom, fills it from the
 * server's enter-tower reply, moves the player into the map and forwards per-frame updates.
 * EnterTower is the entry point and its steps run in a fixed order: reset player and UI, rebuild
 * the room, load monsters and player stats, then BeginTowerScene, which activates the room. Picked
 * drop packs stay in m_PickedPacks until they flag WillRelease, and Update then disposes of them.
 * Leaving goes through OnMsgSingleEctypeEnd, which tears everything down before changing to the
 * city map, while Stop only clears players and deactivates the room.
 */
using System.Collections.Generic;
using client.protocol;
using Game.Common;
using Game.Data;
using Game.UI;
using log4net;
using UnityEngine;

namespace Game.Logic
{
	class SingleTower
	{
        /// <summary>
        /// CreateRoom replaces this object on every ResetRoom, so a reference taken from
        /// GetCurrentRoom before a room reset still points at the released room.
        /// </summary>
        private SingleRoom m_LocalRoom = new SingleRoom(null);
        /// <summary>
        /// Room ID from the last CreateRoom, and -1 until one has run; BeginTowerScene sends it as
        /// the map template ID, cast to ushort.
        /// </summary>
        private int m_nRoomID = -1;
        /// <summary>
        /// Assigned only in ClientSetSingleEctypeLogicData, from the player's VIP level;
        /// RestoreHpWithItem reads RestoreHP from it, so the tower must have been entered first.
        /// </summary>
        private DataViprestore VipData;
        /// <summary>
        /// Monster IDs whose drops were collected; entries are appended with no duplicate check,
        /// and both Reset and Release empty the list.
        /// </summary>
        public List<uint> m_PickupedDropListMonsterID = new List<uint>();
        public List<SingleDropPack> m_PickedPacks = new List<SingleDropPack>();
        /// <summary>
        /// Money and experience pickups are recorded the same way, by monster ID only.
        /// </summary>
        public void PickMoney(uint nMonsterId)
        {
            m_PickupedDropListMonsterID.Add(nMonsterId);
        }
        public void PickExp(uint nMonsterId)
        {
            m_PickupedDropListMonsterID.Add(nMonsterId);
        }
        public SingleTower()
        {
        }

        public void Init()
        {
            m_LocalRoom.Init();
        }

        /// <summary>
        /// Releases the room and every picked pack, then empties both lists; Reset, by contrast,
        /// keeps the packs.
        /// </summary>
        public void Release()
        {
            m_LocalRoom.Release();
            for (int i = 0; i < m_PickedPacks.Count; i++)
            {
                m_PickedPacks[i].Release();
            }
            m_PickedPacks.Clear();
            m_PickupedDropListMonsterID.Clear();
        }

        public void Reset()
        {
            m_LocalRoom.Reset();
            m_PickupedDropListMonsterID.Clear();
        }

        public List<SingleDropPack> GetPickedPacks() 
        {
            return m_PickedPacks;
        }

        public SingleRoom GetCurrentRoom()
        {
            return m_LocalRoom;
        }

        /// <summary>
        /// A free restore is used before a VIP one, and the heal still happens when both counters
        /// are zero. The heal is RestoreHP percent of HpMax, clamped to the missing HP: with
        /// RestoreHP 30, HpMax 1000 and Hp 800 it is 300, clamped to 200, so Hp ends at 1000 and
        /// the fly text shows 200.
        /// </summary>
        public void RestoreHpWithItem()
        {            
            if (EndlessTower.Instance.m_FreeRestoreTimes > 0)
            {
                EndlessTower.Instance.m_FreeRestoreTimes--;
            }
            else if (EndlessTower.Instance.m_VipRestoreTimes > 0)
            {
                EndlessTower.Instance.m_VipRestoreTimes--;
            }
           
            DlgJoyStick2.singleton.ResetItemCount();
            float addHp = VipData.RestoreHP * 0.01f * PlayerRole.Instance.HpMax;
            if (addHp > 0)
            {
                uint realAddHp = (uint)addHp;
                // The fractional part of the heal was truncated above; at full HP the clamp gives
                // 0, and no fly text is shown.
                if (PlayerRole.Instance.Hp + realAddHp > PlayerRole.Instance.HpMax)
                {
                    realAddHp = PlayerRole.Instance.HpMax - PlayerRole.Instance.Hp;
                }
                PlayerRole.Instance.Hp = PlayerRole.Instance.Hp + realAddHp;
                if (realAddHp > 0)
                {
                    DlgFlyText.singleton.AddFlyText(realAddHp.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Cure);
                }
            }
        }

        public void BeginTowerScene()
        {
            // The scene is built by passing a locally made change-map notice through the same
            // handler that server notices use.
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);

            PtcG2CNtf_ChangeMap msgNtf = new PtcG2CNtf_ChangeMap();
            msgNtf.m_wTemplateID = (ushort)m_nRoomID;
            msgNtf.m_dwID = (uint)GetCurrentRoom().MapID;
            msgNtf.m_bIsDevil = false;
            // Face 1 maps to direction 1 and any other value maps to 0.
            msgNtf.m_btDir = (byte)(GetCurrentRoom().RoomData.Face == 1 ? 1 : 0);
            msgNtf.m_wMagicValue = (ushort)PlayerRole.Instance.MagicValue;
            // Random.value lies in 0..1, so the seed is between 0 and 1000.
            msgNtf.m_dwRandomSeed = (uint)(Random.value * 1000);
            msgNtf.m_fPosX = GetCurrentRoom().RoomData.StartPosX;
            msgNtf.m_fPosY = GetCurrentRoom().RoomData.StartPosY;
            MsgHandler.Instance.OnMsgServerChangeMap(msgNtf);

            Ectype.Instance.AddPlayer(PlayerRole.Instance);
            CharacterManager.Instance.OnMyCorpseDemonEnterSight();

            // The room is reset and activated only after the map change and the player's
            // registration, so its logic step starts in the new scene.
            m_LocalRoom.Reset();
            m_LocalRoom.m_bActive = true;
            m_LocalRoom.StartSingleRoomLogicStep();
        }

        /// <summary>
        /// Only the last room entry whose ID matches info.RoomID survives, because each match
        /// clears the list first. With a null info the monster list and VIP data keep their old
        /// values, but the player's combat stats are still overwritten from msg.
        /// </summary>
        public void ClientSetSingleEctypeLogicData(PtcG2CRes_EnterSingleTower msg, DataEndlesstower info)
        {
            if (info != null)
            {
                VipData = DataViprestoreManager.Instance.GetDataByVIPLv(PlayerRole.Instance.VipLv);
                for (int i = 0; i < msg.m_oVecRoomMonsterList.Count; i++)
                {
                    if (msg.m_oVecRoomMonsterList[i].m_dwRoomID == info.RoomID)
                    {
                        m_LocalRoom.m_MonsterIDList.Clear();
                        m_LocalRoom.m_MonsterIDListIndex = 0;
                        for (int j = 0; j < msg.m_oVecRoomMonsterList[i].m_oVecMonsterList.Count; j++ )
                        {
                            SingleRoom.LogicMonsterStr monsterStr = new SingleRoom.LogicMonsterStr();
                            monsterStr.monsterID = msg.m_oVecRoomMonsterList[i].m_oVecMonsterList[j].m_dwCharID;
                            monsterStr.csvID = msg.m_oVecRoomMonsterList[i].m_oVecMonsterList[j].m_dwCsvID;
                            monsterStr.droppackID = msg.m_oVecRoomMonsterList[i].m_oVecMonsterList[j].m_dwDropID;
                            monsterStr.MaxHP = msg.m_oVecRoomMonsterList[i].m_oVecMonsterList[j].m_dwMaxHP;
                            monsterStr.Level = msg.m_oVecRoomMonsterList[i].m_oVecMonsterList[j].m_dwLevel;
                            m_LocalRoom.m_MonsterIDList.Add(monsterStr);
                        }
                    }
                }

                // CreateRoom set m_nRoomID during ResetRoom, so on the EnterTower path it equals
                // info.RoomID.
                m_LocalRoom.ClientResetSingleRoomLogicStep(m_nRoomID);
            }

            if (msg != null)
            {
                // Stats are reset first, then the eight server-sent values are copied in, each
                // cast from unsigned to int.
                PlayerRole.Instance.ResetPlayerKeyValue();
                PlayerRole.Instance.HurtAttack = (int)msg.m_oPlayerKeyData.m_dwAttack;
                PlayerRole.Instance.HurtDefense = (int)msg.m_oPlayerKeyData.m_dwDefense;
                PlayerRole.Instance.HurtDestroy = (int)msg.m_oPlayerKeyData.m_dwBreak;
                PlayerRole.Instance.HurtDodge = (int)msg.m_oPlayerKeyData.m_dwDodge;
                PlayerRole.Instance.HurtHit = (int)msg.m_oPlayerKeyData.m_dwHitOdds;
                PlayerRole.Instance.HurtMaxHP = (int)msg.m_oPlayerKeyData.m_dwHPMax;
                PlayerRole.Instance.HurtCriticalOdds = (int)msg.m_oPlayerKeyData.m_dwCrit;
                PlayerRole.Instance.HurtCriticalOddsSub = (int)msg.m_oPlayerKeyData.m_dwCritSub;
            }
        }

        /// <summary>
        /// Order matters: Release disposes of the old room, CreateRoom swaps in a new one, and
        /// Reset then prepares the new room and clears the picked monster IDs.
        /// </summary>
        public void ResetRoom(int nRoomID)
        {
            Release();
            CreateRoom(nRoomID);
            Reset();
        }

        public void CreateRoom(int nRoomID)
        {
            m_nRoomID = nRoomID;
            m_LocalRoom = new SingleRoom(null);
            m_LocalRoom.ClientCreateSingleRoom(m_nRoomID);
        }

        void ResetPlayerInfo()
        {
            // EffectType 5 sets MagicValue to 10 times EffectParameter (parameter 50 gives 500);
            // any other type starts it at 0.
            if (PlayerRole.Instance.CorpseDemonEffect.EffectType == 5)
            {
                PlayerRole.Instance.MagicValue = 1000.0f * PlayerRole.Instance.CorpseDemonEffect.EffectParameter * 0.01f;
            }
            else
            {
                PlayerRole.Instance.MagicValue = 0;
            }
            PlayerRole.Instance.ShowHp = false;
            PlayerRole.Instance.ShowHeadInfo = true;
            PlayerRole.Instance.ResetHpValue(PlayerRole.Instance.HpMax);
        }

        public void ResetUI()
        {
        }

        /// <summary>
        /// Returns false for a null tower record or a room ID that is not in the room table.
        /// </summary>
        public bool CheckCanEnterTower(DataEndlesstower info)
        {
            if(info == null)
                return false;

            DataRoom room = DataRoomManager.Instance.GetDataByRoomID(info.RoomID);
            if (room == null)
            {
                return false;
            }
            return true;
        }

        public bool EnterTower(PtcG2CRes_EnterSingleTower msg)
        {
            // Only result 0 goes on; any other result, or a failed CheckCanEnterTower, returns
            // false before any state is changed.
            if (msg.m_wResult == 0)
            {
                DataEndlesstower info = DataEndlesstowerManager.Instance.GetDataByTowerID(msg.m_wTowerID);

                if (!CheckCanEnterTower(info))
                {
                    return false;
                }

                // The single-ectype flag is set before Ectype is released, and the room must be
                // rebuilt before ClientSetSingleEctypeLogicData fills it, because CreateRoom
                // replaces m_LocalRoom.
                Ectype.Instance.m_bSingleEctype = true;
                Ectype.Instance.Release();
                ResetPlayerInfo();
                ResetUI();

                ResetRoom(info.RoomID);
                ClientSetSingleEctypeLogicData(msg, info);

                BeginTowerScene();

                // Auto-fight visibility comes from ectype record 599; if that record is missing,
                // the flag keeps its previous value.
                DataEctype ectype = DataEctypeManager.Instance.GetDataByEctypeID(599);
                if (ectype != null)
                {
                    //显示自动战斗按钮
                    EctypeFightAssistant.Instance.CanShowAutoFight = ectype.AntoBattle;
                }
                return true;
            }
            return false;
        }

        public void Update()
        {
            if (m_LocalRoom != null)
            {
                m_LocalRoom.Update();
            }
            // The loop walks backwards so that RemoveAt does not skip the next pack; a pack
            // flagged WillRelease is released instead of updated that frame.
            for (int i = m_PickedPacks.Count - 1; i >= 0; i--)
            {
                if (true == m_PickedPacks[i].WillRelease)
                {
                    m_PickedPacks[i].Release();
                    m_PickedPacks.RemoveAt(i);
                }
                else
                {
                    m_PickedPacks[i].Update();
                }
            }
        }

        /// <summary>
        /// Teardown runs before the map change, so the dungeon's characters are gone when the city
        /// map loads; the player's facing is kept and magic is set to zero.
        /// </summary>
        public void OnMsgSingleEctypeEnd(PtcG2CRes_LeaveSingleTower msg)
        {

            MyDebuger.Log("Retuan to main CityID = " + msg.m_dwCityID.ToString());

            PlayerRoleLeaveSingleEctypeToMainCity();
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);

            PtcG2CNtf_ChangeMap msgNtf = new PtcG2CNtf_ChangeMap();
            msgNtf.m_dwID = msg.m_dwCityID;
            msgNtf.m_bIsDevil = false;
            msgNtf.m_btDir = (byte)(PlayerRole.Instance.m_bfaceRight ? 1 : 0);
            msgNtf.m_wMagicValue = 0;
            msgNtf.m_dwRandomSeed = (uint)(Random.value * 1000);
            msgNtf.m_fPosX = msg.m_fPosX;
            msgNtf.m_fPosY = msg.m_fPosY;
            MsgHandler.Instance.OnMsgServerChangeMap(msgNtf);
            // A blank leave message is passed, so the return-to-city path runs with default
            // fields.
            Ectype.Instance.OnReturnMainCityAfterChangeMap(new PtcG2CRes_LeaveEctype());
            Reset();
        }

        public void PlayerRoleLeaveSingleEctypeToMainCity()
        {
            if (PlayerRole.Instance.m_BeDevil)
            {
                PlayerRole.Instance.ChangeBackFromDevil();
            }
            PlayerRole.Instance.WorkMgr.Reset();
            // EctypeId is cleared last, after the tower, the players and the characters have been
            // released.
            Release();
            Ectype.Instance.ClearAllPlayer();
            CharacterManager.Instance.RemoveAll();

            Singleton<Local>.singleton.EctypeId = 0;
        }

        /// <summary>
        /// Unlike Release, this keeps the room object and the picked packs; the room is only
        /// deactivated.
        /// </summary>
        public void Stop()
        {
            Ectype.Instance.ClearAllPlayer();
            if (m_LocalRoom != null)
            {
                m_LocalRoom.SetInactive();
            }
        }
	}
}
