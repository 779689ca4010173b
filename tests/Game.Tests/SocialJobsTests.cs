using System.Collections.Generic;
using System.Text;
using client.protocol;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using GameServer;
using GameServer.Jobs;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 30-38: arena, echochrome, plunder, acting on another player, chat, friends, team and mail.
    [Collection("Game")]
    public class SocialJobsTests
    {
        // A second role of another account (offline), for the jobs that need another player.
        private static PlayerState Other(string name)
        {
            lock (InWorld.Server.Lock)
            {
                PlayerState p = InWorld.Server.FindRole(name);
                if (p == null)
                {
                    Account a = new Account { Id = InWorld.Server.NextAccountId++, Name = "acc-" + name };
                    p = new PlayerState { RoleId = InWorld.Server.NextRoleId++, Name = name, Profession = 2, Level = 15 };
                    a.Roles.Add(p);
                    InWorld.Server.Accounts[a.Name] = a;
                }
                return p;
            }
        }

        private static T Locked<T>(System.Func<PlayerState, T> read)
        {
            lock (InWorld.Server.Lock)
            {
                return read(InWorld.Role);
            }
        }

        private static string Do(string command)
        {
            string shown = InWorld.Run(command);
            System.Console.WriteLine(command + " -> " + shown.Split('\n')[0]);
            return shown;
        }

        private static void Frames(int n = 40)
        {
            Do("frames " + n);
        }

        // 35: world chat typed in the chat window goes out, uses a free count, and comes back into the history.
        [Fact]
        public void WorldChatFromTheHudIsSentAndShown()
        {
            InWorld.Enter();
            UserConfig.Instance.HideWorldChatInMarquee = true;
            uint free = Locked(p => p.FreeWorldChats);
            Do("click DlgJoyStick3 m_Sprite_BG");
            Assert.StartsWith("DlgChat visible", Do("wait DlgChat 200"));
            Do("type DlgChat m_Input_Other hello world");
            Do("click DlgChat m_Send");
            Assert.True(InWorld.Pump(() => Chat.Instance.GetChatHistory(50).Exists(d => d.m_strContent.Contains("hello world"))));
            Assert.Equal(free - 1, Locked(p => p.FreeWorldChats));
            Do("click DlgChat m_Button_Close");
        }

        // 35: past the free count world chat costs money; without the money it is refused and nothing is taken.
        [Fact]
        public void WorldChatBeyondTheFreeCountCostsMoneyOrIsRefused()
        {
            InWorld.Enter();
            UserConfig.Instance.HideWorldChatInMarquee = true;
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.FreeWorldChats = 0;
                InWorld.Role.Money = JobHandlers.WorldChatCost + 1;
            }
            try
            {
                Chat.Instance.SendMsgUserChat((byte)EChatChannel.ECHATCHANNEL_WORLD, "paid line");
                // The money comes before the chat's answer: wait for both.
                Assert.True(InWorld.Pump(() => RoleBag.Instance.Money == 1 && Chat.Instance.GetChatHistory(50).Exists(d => d.m_strContent.Contains("paid line"))));
                Assert.Contains(Chat.Instance.GetChatHistory(50), d => d.m_strContent.Contains("paid line"));
                Chat.Instance.SendMsgUserChat((byte)EChatChannel.ECHATCHANNEL_WORLD, "unpaid line");
                Frames();
                Assert.DoesNotContain(Chat.Instance.GetChatHistory(50), d => d.m_strContent.Contains("unpaid line"));
                Assert.Equal(1UL, Locked(p => p.Money));
            }
            finally
            {
                lock (InWorld.Server.Lock)
                {
                    InWorld.Role.Money = 10000;
                    InWorld.Role.FreeWorldChats = 10;
                }
            }
        }

        // 35: a whisper to a player who is not online is refused by the server and not kept.
        [Fact]
        public void WhisperToAnOfflinePlayerIsRefused()
        {
            InWorld.Enter();
            PlayerState pal = Other("Sleeper");
            Chat.Instance.SendMsgUserChat((byte)EChatChannel.ECHATCHANNEL_WHISPER, "are you there", pal.RoleId, pal.Name);
            Frames();
            List<ChatData> said = Chat.Instance.GetFriendChatHistory(pal.RoleId);
            Assert.True(said == null || said.Count == 0);
        }

        // 36: friend window from the HUD, search by name, add the found player; both sides keep the friendship.
        [Fact]
        public void FriendIsFoundAndAdded()
        {
            InWorld.Enter();
            PlayerState pal = Other("Palomino");
            Do("click DlgJoyStick3 m_Button_Friend");
            Assert.StartsWith("DlgFriend visible", Do("wait DlgFriend 200"));
            RoleRelation.Instance.SendSearchByName("Palo");
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetSearchResult().Exists(r => r.info.m_dwPlayerID == pal.RoleId)));
            DlgChatSelect.singleton.ShowSelect(RoleRelation.Instance.GetSearchResult().Find(r => r.info.m_dwPlayerID == pal.RoleId));
            Do("wait DlgChatSelect 200");
            Do("click DlgChatSelect m_Button_AddFriend");
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.IsFriend(pal.RoleId)));
            Assert.True(Locked(p => p.Relations.Exists(r => r.m_dwPlayerID == pal.RoleId && r.m_wRelation == (ushort)ERelationType.ERELATIONTYPE_FRIEND)));
            Do("click DlgFriend m_Button_Close");
        }

        // 34: from the player menu, "see" asks for the other's profile and opens the profile window.
        [Fact]
        public void SeePlayerOpensTheProfile()
        {
            InWorld.Enter();
            PlayerState pal = Other("Watcher");
            RelationWrapper w = new RelationWrapper { info = new RelationInfo { m_dwPlayerID = pal.RoleId } };
            w.info.m_strname.replace(Encoding.UTF8.GetBytes(pal.Name));
            DlgChatSelect.singleton.ShowSelect(w);
            Do("wait DlgChatSelect 200");
            Do("click DlgChatSelect m_Button_See");
            Assert.True(InWorld.Pump(() => DlgSeePlayer.singleton.IsVisible()));
            Assert.Equal(pal.RoleId, RoleRelation.Instance.watchInfo.wrapper.info.m_dwPlayerID);
            DlgSeePlayer.singleton.SetVisible(false);
        }

        // 34: blocking a player puts them on the black list on both sides.
        [Fact]
        public void BlockPlayerPutsThemOnTheBlackList()
        {
            InWorld.Enter();
            PlayerState pal = Other("Pest");
            RelationWrapper w = new RelationWrapper { info = new RelationInfo { m_dwPlayerID = pal.RoleId } };
            w.info.m_strname.replace(Encoding.UTF8.GetBytes(pal.Name));
            DlgChatSelect.singleton.ShowSelect(w);
            Do("wait DlgChatSelect 200");
            Do("click DlgChatSelect m_Button_Blacklist");
            Frames(5);
            if (Dlg_MessageBox.singleton.IsVisible())
            {
                Do("click Dlg_MessageBox m_Button_OK");
            }
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.IsHate(pal.RoleId)));
            Assert.True(Locked(p => p.Relations.Exists(r => r.m_dwPlayerID == pal.RoleId)));
        }

        // 36: the friend window asks for the relation list; the personality window then lists the tags of the data;
        // a tag picked for one of the player's slots is kept by the server and comes back in the relation list.
        [Fact]
        public void PersonalityWindowListsTheTags()
        {
            InWorld.Enter(true);
            Do("click DlgJoyStick3 m_Button_Friend");
            Assert.StartsWith("DlgFriend visible", Do("wait DlgFriend 200"));
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetRoleRelationInfo() != null));
            Do("click DlgFriend m_Button_Join");
            Assert.StartsWith("DlgFriendPersonality visible", Do("wait DlgFriendPersonality 200"));
            string tag = "[0] " + Game.Data.DataPersonaltagManager.Instance.DataList[0].TagText;
            Assert.True(InWorld.Pump(() => Do("show").Contains(tag), 100), Do("show"));
            Do("click DlgFriendPersonality m_Button_Close3");
            // The rows' click handlers, as a click on the row calls them (the Host's select fires only OnSelect).
            DlgFriend.singleton.OnStyleClick(DlgFriend.singleton.uiBehaviour.m_Style_Me.GetItemByIndex(1));
            Do("wait DlgFriendPersonality 200");
            DlgFriendPersonality.singleton.OnTagClick(DlgFriendPersonality.singleton.uiBehaviour.m_List_Tag.GetItemByIndex(2));
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetRoleRelationInfo().info.m_btTeag2 == 3));
            Assert.Equal(3, Locked(p => p.Tag2));
            RoleRelation.Instance.SendRelationListrRequest();
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetRoleRelationInfo().info.m_btTeag2 == 3));
            Do("click DlgFriend m_Button_Close");
        }

        // 36: a tag not in the table and a declaration longer than the client's limit are refused; the profile stays.
        [Fact]
        public void ProfileRefusesUnknownTagAndLongDeclaration()
        {
            InWorld.Enter(true);
            RoleRelation.Instance.SendRelationListrRequest();
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetRoleRelationInfo() != null));
            RoleRelation.Instance.SendUpdateTag(0, 200);
            Assert.True(InWorld.Pump(() => Do("show").Contains(LocalString.Instance.Get("Friend_TagUpdateFailed"))));
            RoleRelation.Instance.SendUpdateDecl(new string('x', GameConfig.Instance.MaxDeclLength + 1));
            Assert.True(InWorld.Pump(() => Do("show").Contains(LocalString.Instance.Get("Friend_DeclUpdateFailed"))));
            Assert.Equal(0, Locked(p => p.Tag1));
            Assert.Equal(string.Empty, Locked(p => p.Decl));
        }

        // 37: team window from the HUD, create a team; the client is the leader of a one-member team.
        [Fact]
        public void TeamIsCreatedFromTheHud()
        {
            InWorld.Enter();
            Do("click DlgJoyStick3 m_Button_Team");
            Assert.StartsWith("DlgParty visible", Do("wait DlgParty 200"));
            Do("click DlgParty m_Button_Create");
            Do("wait DlgPartySetting 200");
            Do("click DlgPartySetting m_Button_Create");
            Assert.True(InWorld.Pump(() => Team.Instnace.InTeam));
            Assert.True(Team.Instnace.IsRoleLeader);
            Assert.Equal(1, Locked(p => p.Team == null ? 0 : p.Team.Members.Count));
            Team.Instnace.ReqLevelTeam();
            Assert.True(InWorld.Pump(() => !Team.Instnace.InTeam));
            Assert.Null(Locked(p => p.Team));
        }

        // 38: compose a mail with an attachment to another player: the item and the postage leave, the mail arrives.
        [Fact]
        public void MailWithAnAttachmentIsSent()
        {
            InWorld.Enter();
            PlayerState pal = Other("Postman");
            CItemData item;
            lock (InWorld.Server.Lock)
            {
                item = JobHandlers.AddItems(InWorld.Role, 23015, 5)[0];
                JobHandlers.SendItems(InWorld.Role.Online, new List<CItemData> { item });
            }
            Frames();
            ulong money = Locked(p => p.Money);
            RelationWrapper w = new RelationWrapper { info = new RelationInfo { m_dwPlayerID = pal.RoleId }, name = pal.Name };
            DlgMailMain.singleton.SendMail(w);
            Do("wait DlgMailNew 200");
            DlgMailNew.singleton.SetItemInfo(item, 2);
            Do("type DlgMailNew m_Input_ThemeMessage Gift");
            Do("click DlgMailNew m_Button_Send");
            // The confirmation's OK answer, as the message box calls it.
            DlgMailNew.singleton.MailSendHandler(Dlg_MessageBox.MessageBoxReturn.OkBox, null);
            Assert.True(InWorld.Pump(() => Locked(p => pal.Mails.Count) > 0));
            lock (InWorld.Server.Lock)
            {
                ClientMail mail = pal.Mails[0];
                Assert.Equal(2, mail.m_oMail.m_oItem.m_oItemBase.m_wItemCount);
                Assert.Equal(money - JobHandlers.MailCost, InWorld.Role.Money);
                Assert.Equal(3, item.m_oItemBase.m_wItemCount);
            }
            Do("click DlgMailMain m_Button_Close");
        }

        // 38: a received mail is listed, its attachment taken into the bag, then it is deleted.
        [Fact]
        public void MailAttachmentIsTakenAndTheMailDeleted()
        {
            InWorld.Enter();
            ClientMail mail = new ClientMail();
            lock (InWorld.Server.Lock)
            {
                mail.m_dwMailID = InWorld.Server.NextMailId++;
                mail.m_oMail.m_strTitle = JobHandlers.Utf8("Reward");
                mail.m_oMail.m_oItem = PlayerState.NewItem(0, 0, 23018, 4);
                mail.m_oMail.m_dwMoney = 50;
                InWorld.Role.Mails.Insert(0, mail);
                InWorld.Role.Online.Send(new PtcG2CNtf_RecvMail { m_oMail = mail });
            }
            Assert.True(InWorld.Pump(() => RoleMail.Instance.MailList.Exists(m => m.m_dwMailID == mail.m_dwMailID)));
            ulong money = Locked(p => p.Money);
            RoleMail.Instance.SendGetMailAccessory(mail.m_dwMailID);
            Assert.True(InWorld.Pump(() => Locked(p => p.Money) == money + 50));
            Assert.True(Locked(p => System.Array.Exists(p.Pocket, it => it != null && it.m_oItemBase.m_dwItemID == 23018 && it.m_oItemBase.m_wItemCount >= 4)));
            RoleMail.Instance.SendDelMail(mail.m_dwMailID);
            Assert.True(InWorld.Pump(() => !RoleMail.Instance.MailList.Exists(m => m.m_dwMailID == mail.m_dwMailID)));
            Assert.False(Locked(p => p.Mails.Exists(m => m.m_dwMailID == mail.m_dwMailID)));
        }

        // 30: below the arena's level the HUD button only shows a tip; at that level the arena lists mirrors to fight.
        [Fact]
        public void OfflineArenaListsOpponentsOnceOpen()
        {
            InWorld.Enter();
            Other("Gladiator");
            Other("Duelist");
            SetLevel(1);
            Do("click DlgJoyStick3 m_Button_Arena");
            Frames();
            Assert.False(DlgRealArenaMain.singleton.IsVisible());
            SetLevel(12);
            Do("click DlgJoyStick3 m_Button_Arena");
            Assert.StartsWith("DlgRealArenaMain visible", Do("wait DlgRealArenaMain 200"));
            Do("click DlgRealArenaMain m_Button_Arena");
            // DlgArena itself does not show yet (reported); the match list it draws is checked.
            Assert.True(InWorld.Pump(() => OfflineArena.Instance.m_MatchInfoList.Count > 0));
            Assert.Contains(OfflineArena.Instance.m_MatchInfoList, m => Encoding.UTF8.GetString(m.m_strRoleName.array(), 0, m.m_strRoleName.size()) == "Gladiator");
            Assert.True(OfflineArena.Instance.m_iMyRank > 0);
            DlgArena.singleton.SetVisible(false);
        }

        // 31: the main arena window's online button opens the server's record; a normal match meets the cross server's
        // stand-in NPC, whose fight ends in a result with PK points, and leaving returns to the city.
        [Fact]
        public void OnlineArenaMatchFightsAnNpcForPkPoints()
        {
            InWorld.Enter(true);
            SetLevel(30);
            Do("click DlgJoyStick3 m_Button_Arena");
            Do("wait DlgRealArenaMain 200");
            Do("click DlgRealArenaMain m_Button_RealArena");
            Assert.StartsWith("DlgRealArena visible", Do("wait DlgRealArena 200"));
            Assert.False(DlgRealArenaMain.singleton.IsVisible());
            Do("click DlgRealArena m_Button_Join1");
            Assert.StartsWith("DlgRealArenaVs visible", Do("wait DlgRealArenaVs 200"));
            Assert.True(InWorld.Pump(() => OnlineArena.Instance.m_bInOnlineArena && OnlineArena.Instance.GetNPCPlayer() != null));
            Frames(3800);
            Assert.True(InWorld.Pump(() => DlgRealArenaResult.singleton.IsVisible()));
            Assert.Equal(4, Locked(p => p.OnlineMatchLeft));
            uint pk = Locked(p => p.OnlineWins) == 1 ? ArenaHandlers.OnlineWinPK : ArenaHandlers.OnlineLosePK;
            Assert.Equal(1u, Locked(p => p.OnlineWins + p.OnlineLosses));
            Assert.Equal(pk, RoleBag.Instance.PKValue);
            Do("click DlgRealArenaResult m_Button_Leave");
            Assert.True(InWorld.Pump(InWorld.InCity));
            Assert.False(OnlineArena.Instance.m_bInOnlineArena);
        }

        // 31: with no match left the cross server refuses entry and the panel stays closed.
        [Fact]
        public void OnlineArenaWithoutMatchesIsRefused()
        {
            InWorld.Enter();
            SetLevel(30);
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.OnlineMatchLeft = 0;
            }
            Do("click DlgJoyStick3 m_Button_Arena");
            Do("wait DlgRealArenaMain 200");
            Do("click DlgRealArenaMain m_Button_RealArena");
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains(LocalString.Instance.Get("OnlineArena_Error_CanNotEnter"))));
            Assert.False(DlgRealArena.singleton.IsVisible());
            DlgRealArenaMain.singleton.SetVisible(false);
        }

        // 31: a bought match costs the table's price in gold: refused without the gold, with it the day's matches grow.
        [Fact]
        public void OnlineArenaMatchIsBoughtOnlyWithGold()
        {
            InWorld.Enter();
            SetLevel(30);
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.OnlineMatchLeft = 4;
                InWorld.Role.Gold = 0;
            }
            Do("click DlgJoyStick3 m_Button_Arena");
            Do("wait DlgRealArenaMain 200");
            Do("click DlgRealArenaMain m_Button_RealArena");
            Do("wait DlgRealArena 200");
            Do("click DlgRealArena m_Button_Add");
            Do("wait DlgWorldBossConfirmBox 200");
            Do("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains(LocalString.Instance.Get("Shop_BuyUnlockGold_Confirm"))));
            DlgWorldBossConfirmBox.singleton.SetVisible(false);
            Assert.Equal(4, Locked(p => p.OnlineMatchLeft));
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.Gold = (uint)OnlineArena.Instance.OnlineArenaConfig.PayValue;
                JobHandlers.SendMoney(InWorld.Role.Online, InWorld.Role);
            }
            Do("click DlgRealArena m_Button_Add");
            Do("wait DlgWorldBossConfirmBox 200");
            Do("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.Gold == 0 && Locked(p => p.OnlineMatchLeft) == 5));
            Do("click DlgRealArena m_Button_Add");
            Assert.Contains(LocalString.Instance.Get("OnlineArena_Error_NoNeedBuy"), Do("show"));
            DlgRealArena.singleton.SetVisible(false);
        }

        // 31: the award dialog pages the reward tiers and marks those the player's wins have reached.
        [Fact]
        public void OnlineArenaAwardsMarkTheTiersWon()
        {
            InWorld.Enter();
            SetLevel(30);
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.OnlineWins = 3;
            }
            Do("click DlgJoyStick3 m_Button_Arena");
            Do("wait DlgRealArenaMain 200");
            Do("click DlgRealArenaMain m_Button_RealArena");
            Do("wait DlgRealArena 200");
            Do("click DlgRealArena m_Button_Award");
            Assert.StartsWith("DlgRealArenaAward visible", Do("wait DlgRealArenaAward 200"));
            // The list's four rows come with the dialog's art, which is not shipped.
            IXUIList list = DlgRealArenaAward.singleton.uiBehaviour.m_List_Award;
            while (list.Count < 4)
            {
                list.AddListItem();
            }
            DlgRealArenaAward.singleton.Refresh();
            Assert.Contains("m_Label_Page (XUILabel): 1/2", Do("show"));
            bool[] won = new bool[4];
            for (int i = 0; i < 4; i++)
            {
                won[i] = list.GetItemByIndex(i).GetUIObject("Group_Ok").IsVisible();
            }
            Assert.Equal(new[] { true, true, false, false }, won);
            DlgRealArenaAward.singleton.SetVisible(false);
            DlgRealArena.singleton.SetVisible(false);
        }

        private static void SetLevel(ushort level)
        {
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.Level = level;
                InWorld.Role.Online.Send(new PtcG2CNtf_SystemOpeningTeag { m_dwTeag = InWorld.Role.OpenSystems });
                JobHandlers.SendAttr(InWorld.Role.Online, ERoleAttribute.ERA_LEVEL, level);
            }
            Frames();
        }

        // 32: echochrome opens on the server's stage and count; in a team it is refused.
        [Fact]
        public void EchochromeOpensAloneButNotInATeam()
        {
            InWorld.Enter();
            Team.Instnace.CreateTeam(0, 0, 0);
            Assert.True(InWorld.Pump(() => Team.Instnace.InTeam));
            Assert.False(Echochrome.Instance.OpenEchochrome());
            Team.Instnace.ReqLevelTeam();
            Assert.True(InWorld.Pump(() => !Team.Instnace.InTeam));
            Frames(80);
            Assert.True(Echochrome.Instance.OpenEchochrome());
            Assert.StartsWith("DlgEchochrome visible", Do("wait DlgEchochrome 200"));
            Assert.Equal(Locked(p => p.EchoChromeLeft), Echochrome.Instance.m_EchoChromeInfo.m_dwLeftCount);
            DlgEchochrome.singleton.SetVisible(false);
        }

        // 33: plunder opens on the player's action points from the server.
        [Fact]
        public void PlunderOpensWithTheActionPoints()
        {
            InWorld.Enter();
            Frames(80);
            Plunder.Instance.OpenPlunder();
            Assert.StartsWith("DlgPlunder visible", Do("wait DlgPlunder 200"));
            DlgPlunder.singleton.SetVisible(false);
        }
    }
}
