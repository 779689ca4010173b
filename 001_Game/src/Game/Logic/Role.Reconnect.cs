/*
 * Rebuilds client state after the server reports a reconnect, either in the hall or inside a
 * dungeon room, and handles ectype state queries. Each handler reconciles local characters against
 * the server snapshot: it takes the current local list, spawns each snapshot entry not found by
 * ID, updates each found one and drops it from that list, and treats whatever is left as gone.
 * Hall reconnects return to the main city when needed; room reconnects enter or re-enter the room
 * before syncing monsters, other players, NPCs and the player's own HP. SendMsgReqEctypeState
 * starts a query, and its reply, OnMsgServerResEctypeState, either repeats the room sync or ends
 * the dungeon.
 */
using client.protocol;
using Game.Common;
using Game.Data;
using Game.UI;
using log4net;
using System.Collections.Generic;

namespace Game.Logic
{
	internal sealed class Reconnect
	{
		
		static readonly Reconnect m_Instance = new Reconnect();
		public static Reconnect Instance
		{
			get { return m_Instance; }
		}
		private Reconnect(){}

		public void OnMsgServerNtfHallReconnect(PtcG2CNtf_HallReconnectInfo msg)
		{
			// While any of these seven modes is active the notice is ignored entirely, including
			// the NPC and time sync.
			if (OnlineArena.Instance.m_bInOnlineArena
				|| GuildBattleArena.Instance.m_bInGuildBattleArena
				|| WorldBossManager.Instance.m_bInWorldBoss
				|| GuildBossManager.Instance.m_bInGuildBoss
				|| Plunder.Instance.m_bInPlunder
				|| Echochrome.Instance.m_bInEchochrome 
				|| OfflineArena.Instance.m_bInOfflineArena)
			{
				return;
			}

			// Outside the main city, eight managers are reset and a change map to the server's
			// hall position runs locally, followed by the return-to-city step with an empty leave
			// message.
			if (!Singleton<UIManager>.singleton.IsInMainCity())
			{
				Ectype.Instance.Reset();
				SingleEctype.Instance.Reset();
				EndlessTower.Instance.Reset();
				OfflineArena.Instance.Reset();
				OnlineArena.Instance.Reset();
				GuildBattleArena.Instance.Reset();
				WorldBossManager.Instance.Reset();
				GuildBossManager.Instance.Reset();

				Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);

				PtcG2CNtf_ChangeMap msgNtf = new PtcG2CNtf_ChangeMap();
				msgNtf.m_wTemplateID = msg.m_wTemplateID;
				msgNtf.m_dwID = msg.m_dwID;
				msgNtf.m_fPosX = msg.m_fPosX;
				msgNtf.m_fPosY = msg.m_fPosY;
				MsgHandler.Instance.OnMsgServerChangeMap(msgNtf);
				PtcG2CRes_LeaveEctype msgRet = new PtcG2CRes_LeaveEctype();
				Ectype.Instance.OnReturnMainCityAfterChangeMap(msgRet);
			}

			Chat.Instance.ClearSendBuff();

			// NPCs found in the snapshot are removed from npcChar, so only NPCs the server no
			// longer lists are deleted below.
			List<Character> npcChar = new List<Character>();
			CharacterManager.Instance.GetAllNpc(ref npcChar);
			for (int i = 0; i < msg.m_oVecNpcInfo.Count; i++)
			{
				SnapShotNpcData data = msg.m_oVecNpcInfo[i];
				Character character = CharacterManager.Instance.FindCharacter(data.m_dwID);
				if (character == null)
				{			
					CharacterManager.Instance.OnNpcEnterSight(data);
				}
				else
				{
					npcChar.Remove(character);
				}
			}

			for (int i = 0; i < npcChar.Count; i++)
			{
				CharacterManager.Instance.RemoveChareacter(npcChar[i].Id);
			}

			SysncFunctionState(msg.m_dwFuncFlag);
			// DevilUnLock is written only while it is false, so once true this code never clears
			// it.
			if (false == PlayerRole.Instance.DevilUnLock)
				PlayerRole.Instance.DevilUnLock = msg.m_btIsOpenDevil > 0;

			Synchronization.Instance.SyncServerTime(msg.m_dwServerTime);
			// Both the 32-bit server time and the 64-bit system time are synced from the notice.
			LogicManager.Instance.SyncSystemTime = msg.m_qwServerTime64;

			RoleHolyEquip.Instance.SendMsgReqHolyEquipInfo();
		}

		public void OnMsgServerNtfEctypeReconnect(PtcG2CNtf_RoomReconnectInfo msg)
		{
			// True only in the ectype UI with none of the nine special modes active; when neither
			// this nor the main-city case applies, the method returns without syncing anything.
			bool bInFourLvl = !WorldBossManager.Instance.m_bInWorldBoss
				&& !GuildBossManager.Instance.m_bInGuildBoss
				&& !EndlessTower.Instance.InTower
				&& !GuildBattleArena.Instance.m_bInGuildBattleArena
				&& !OfflineArena.Instance.m_bInOfflineArena
				&& !OnlineArena.Instance.m_bInOnlineArena
				&& !Ectype.Instance.m_bSingleEctype
				&& !Echochrome.Instance.m_bInEchochrome 
				&& !Plunder.Instance.m_bInPlunder
				&& Singleton<UIManager>.singleton.IsInEctype();
			// From the main city the client enters the dungeon as if the server had sent an enter
			// reply with result 0.
			if (Singleton<UIManager>.singleton.IsInMainCity())
			{
				Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);

				PtcG2CNtf_ChangeMap msgNtf = new PtcG2CNtf_ChangeMap();
				msgNtf.m_wTemplateID = msg.m_wTemplateID;
				msgNtf.m_dwID = msg.m_dwID;
				msgNtf.m_fPosX = msg.m_fPosX;
				msgNtf.m_fPosY = msg.m_fPosY;
				msgNtf.m_dwRandomSeed = msg.m_dwRandomSeed;
				msgNtf.m_wMagicValue = msg.m_wMagicValue;
				msgNtf.m_bIsDevil = msg.m_bIsDevil;
				MsgHandler.Instance.OnMsgServerChangeMap(msgNtf);

				PtcG2CRes_EnterEctype msgRet = new PtcG2CRes_EnterEctype();
				msgRet.m_dwPlayerID = PlayerRole.Instance.Id;
				msgRet.m_wEctypeID = msg.m_wEctypeID;
				msgRet.m_wResult = 0;
				Ectype.Instance.OnEctypeStartAfterChangeMap(msgRet);
			}
			else if (bInFourLvl)
			{
				// Already in the ectype but with a different room template, the client changes
				// map, recreates its fight pets and corpse demon, then switches rooms. If the
				// template matches there is no map change, but the sync below still runs.
				if (SceneManager.Instance.m_currRoomID != msg.m_wTemplateID)
				{
					PtcG2CNtf_ChangeMap msgNtf = new PtcG2CNtf_ChangeMap();
					msgNtf.m_wTemplateID = msg.m_wTemplateID;
					msgNtf.m_dwID = msg.m_dwID;
					msgNtf.m_fPosX = msg.m_fPosX;
					msgNtf.m_fPosY = msg.m_fPosY;
					msgNtf.m_dwRandomSeed = msg.m_dwRandomSeed;
					msgNtf.m_wMagicValue = msg.m_wMagicValue;
					msgNtf.m_bIsDevil = msg.m_bIsDevil;
					MsgHandler.Instance.OnMsgServerChangeMap(msgNtf);

					RolePetNew.Instance.CreateAllFightPet();
					CharacterManager.Instance.OnMyCorpseDemonEnterSight();
					Ectype.Instance.ChangeToRoomAfterChangeMap(msg.m_wTemplateID);
				}
			}
			else
				return;


			List<Monster> currentMonsters = new List<Monster>();
			CharacterManager.Instance.GetAllMonster(ref currentMonsters);
			
			for (int i = 0; i < msg.m_oVecMonsterInfo.Count; i++)
			{
				SnapShotMonsterData monsterData = msg.m_oVecMonsterInfo[i];

				Character chara = CharacterManager.Instance.FindCharacter(monsterData.m_dwID);
				if (chara == null)
				{
					CharacterManager.Instance.OnMonsterEnterSight(monsterData);
				}
				else
				{
					// A known monster takes the server's HP, and at 0 it gets a DeadEvent.
					chara.Hp = monsterData.m_dwHP;
					if (chara.Hp == 0)
					{
						DeadEvent deadEvent = new DeadEvent();
						chara.PushEvent(deadEvent);
					}
					currentMonsters.Remove(chara as Monster);
				}
				
			}

			// Local monsters missing from the snapshot get a DeadEvent rather than being removed
			// directly.
			for (int i = 0; i < currentMonsters.Count; i++)
			{
				DeadEvent deadEvent = new DeadEvent();
				currentMonsters[i].PushEvent(deadEvent);
			}

			List<Character> currentPlayers = new List<Character>();
			CharacterManager.Instance.GetAllPlayerExceptMe(ref currentPlayers);
			for (int i = 0; i < msg.m_oVecPlayerInfo.Count; i++)
			{
				SnapShotPlayerData playerData = msg.m_oVecPlayerInfo[i];
				Character character = CharacterManager.Instance.FindCharacter(playerData.m_dwID);
				if (character == null)
				{
					CharacterManager.Instance.OnPlayerEnterSight(playerData);
				}
				else
				{
					// A player whose server HP is above 0 but who is dead locally gets a
					// ReliveEvent.
					character.Hp = playerData.m_dwHP;
					if (character.Hp == 0)
					{						
						character.PushEvent(new DeadEvent());
					}
                    else if (character.IsDead())
                    {						
						character.PushEvent(new ReliveEvent());
					}
					currentPlayers.Remove(character);
				}
			}
			
			// Players no longer listed are removed from the ectype and the character manager,
			// along with their pet and corpse demon.
			for (int i = 0; i < currentPlayers.Count; i++)
			{
				Player player = currentPlayers[i] as Player;
				if (player != null)
				{
					Ectype.Instance.DeletePlayer(player);
				}
				CharacterManager.Instance.RemoveChareacter(currentPlayers[i].Id);
				CharacterManager.Instance.PlayerPetLeaveSight(currentPlayers[i].Id);
				CharacterManager.Instance.PlayerCorpseDemonLeaveSight(currentPlayers[i].Id);
			}

			List<Character> npcChar = new List<Character>();
			CharacterManager.Instance.GetAllNpc(ref npcChar);
			for (int i = 0; i < msg.m_oVecNpcInfo.Count; i++)
			{
				SnapShotNpcData data = msg.m_oVecNpcInfo[i];
				Character character = CharacterManager.Instance.FindCharacter(data.m_dwID);
				if (character == null)
				{
					CharacterManager.Instance.OnNpcEnterSight(data);
				}
				else
				{
					npcChar.Remove(character);
				}
			}

			for (int i = 0; i < npcChar.Count; i++)
			{
				CharacterManager.Instance.RemoveChareacter(npcChar[i].Id);
			}

			// An active story is ended when the server says the player is not in one.
			if (false == msg.m_bIsInStory)
			{
				StoryManager.Instance.EndStory();
			}

			// The player's own HP follows the same dead-or-relive rule as other players.
			PlayerRole.Instance.Hp = msg.m_dwHP;
			if (PlayerRole.Instance.Hp == 0)
			{
				PlayerRole.Instance.PushEvent(new DeadEvent());
			}
            else if (PlayerRole.Instance.IsDead())
            {
				PlayerRole.Instance.PushEvent(new ReliveEvent());
			}

			SysncFunctionState(msg.m_dwFuncFlag);
			if (false == PlayerRole.Instance.DevilUnLock)
				PlayerRole.Instance.DevilUnLock = msg.m_btIsOpenDevil > 0;

			LogicManager.Instance.SyncSystemTime = msg.m_qwServerTime64;
		}

		/// <summary>
		/// The flag word is written only when the opening tag object exists; otherwise the call has
		/// no effect.
		/// </summary>
		public void SysncFunctionState(uint dwFuncFlag)
		{
            if (SystemOpening.Instance.SystemOpeningTag != null)
            {
                SystemOpening.Instance.SystemOpeningTag.m_dwTeag = dwFuncFlag;
            }
		}

		public void SendMsgReqEctypeState()
		{
			MyDebuger.Log("SendMsgReqEctypeState");
			// The reconnect check runs before the state request is sent.
			Function.CheckIfNeedReconnect();

			PtcC2GReq_EctypeState msgReq = new PtcC2GReq_EctypeState();
			Client.Instance.Network.Send(msgReq);
		}

		public void OnMsgServerResEctypeState(PtcG2CRes_EctypeState msg)
		{
			MyDebuger.Log("OnMsgServerResEctypeState");
			// Replies that arrive outside the ectype UI are dropped, and a destroyed ectype offers
			// relogin through ReLoginHandler.
			if (!Singleton<UIManager>.singleton.IsInEctype())
				return;
			if (msg.m_bIsDestroyed)
			{
				DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("EctypeState_Destroyed"), ReLoginHandler);
				return;
			}
			// For an unfinished ectype this repeats the room sync of the reconnect handler,
			// without the NPC and story steps.
			if (false == msg.m_bIsFinished)
			{
				if (SceneManager.Instance.m_currRoomID != msg.m_wTemplateID)
				{
					PtcG2CNtf_ChangeMap msgNtf = new PtcG2CNtf_ChangeMap();
					msgNtf.m_wTemplateID = msg.m_wTemplateID;
					msgNtf.m_dwID = msg.m_dwID;
					msgNtf.m_fPosX = msg.m_fPosX;
					msgNtf.m_fPosY = msg.m_fPosY;
					msgNtf.m_dwRandomSeed = msg.m_dwRandomSeed;
					msgNtf.m_wMagicValue = msg.m_wMagicValue;
					msgNtf.m_bIsDevil = msg.m_bIsDevil;
					MsgHandler.Instance.OnMsgServerChangeMap(msgNtf);

					RolePetNew.Instance.CreateAllFightPet();
					CharacterManager.Instance.OnMyCorpseDemonEnterSight();
					Ectype.Instance.ChangeToRoomAfterChangeMap(msg.m_wTemplateID);
				}

				List<Monster> currentMonsters = new List<Monster>();
				CharacterManager.Instance.GetAllMonster(ref currentMonsters);

				for (int i = 0; i < msg.m_oVecMonsterInfo.Count; i++)
				{
					SnapShotMonsterData monsterData = msg.m_oVecMonsterInfo[i];

					Character chara = CharacterManager.Instance.FindCharacter(monsterData.m_dwID);
					if (chara == null)
					{
						CharacterManager.Instance.OnMonsterEnterSight(monsterData);
					}
					else
					{
						chara.Hp = monsterData.m_dwHP;
						if (chara.Hp == 0)
						{
							DeadEvent deadEvent = new DeadEvent();
							chara.PushEvent(deadEvent);
						}
						currentMonsters.Remove(chara as Monster);
					}

				}

				for (int i = 0; i < currentMonsters.Count; i++)
				{
					DeadEvent deadEvent = new DeadEvent();
					currentMonsters[i].PushEvent(deadEvent);
				}

				List<Character> currentPlayers = new List<Character>();
				CharacterManager.Instance.GetAllPlayerExceptMe(ref currentPlayers);
				for (int i = 0; i < msg.m_oVecPlayerInfo.Count; i++)
				{
					SnapShotPlayerData playerData = msg.m_oVecPlayerInfo[i];
					Character character = CharacterManager.Instance.FindCharacter(playerData.m_dwID);
					if (character == null)
					{
						CharacterManager.Instance.OnPlayerEnterSight(playerData);
					}
					else
					{
						character.Hp = playerData.m_dwHP;
						if (character.Hp == 0)
						{
							character.PushEvent(new DeadEvent());
						}
                        else if (character.IsDead())
                        {
							character.PushEvent(new ReliveEvent());
						}
						currentPlayers.Remove(character);
					}
				}

				for (int i = 0; i < currentPlayers.Count; i++)
				{
					Player player = currentPlayers[i] as Player;
					if (player != null)
					{
						Ectype.Instance.DeletePlayer(player);
					}
					CharacterManager.Instance.RemoveChareacter(currentPlayers[i].Id);
					CharacterManager.Instance.PlayerPetLeaveSight(currentPlayers[i].Id);
					CharacterManager.Instance.PlayerCorpseDemonLeaveSight(currentPlayers[i].Id);
				}

				PlayerRole.Instance.Hp = msg.m_dwHP;
				if (PlayerRole.Instance.Hp == 0)
				{
					PlayerRole.Instance.PushEvent(new DeadEvent());
					return;
				}
				if (PlayerRole.Instance.IsDead())
				{
					PlayerRole.Instance.PushEvent(new ReliveEvent());
					return;
				}
			}
			else
			{
				//需要自动跳转副本的情况必须特殊处理
				//1、当前在遗迹路上或宝藏路上
				//2、当前在公会副本路上或公会副本结束
				if (Ectype.Instance.IsRelicTreasure() || Ectype.Instance.IsGuildEctype())
				{
					// A local end notice is built here: success maps to result 0 and failure to 1,
					// and the guild flag and kill count are copied over.
					PtcG2CNtf_EctypeEnd msgInner = new PtcG2CNtf_EctypeEnd();
					if (msg.m_bIsSuccess)
					{
						msgInner.m_btResult = 0;
					}
					else
					{
						msgInner.m_btResult = 1;
					}
					msgInner.m_bIsSameGuild = msg.m_bIsSameGuild;
					msgInner.m_btKillMonsterNum = msg.m_btKillMonsterNum;
					Ectype.Instance.OnMsgEctypeEnd(msgInner);
					return;
				}
				// Any other finished ectype shows the finished notice with the relogin option.
				DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("EctypeState_Finished"),ReLoginHandler);
			}
		}

		/// <summary>
		/// Only a confirm changes account; a cancel leaves the client as it is.
		/// </summary>
		public void ReLoginHandler(bool bOK)
		{
			if (bOK)
			{
				Login.Instance.ChangeAccount();
			}
		}
	}
}
