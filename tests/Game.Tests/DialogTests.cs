using System.IO;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class DialogTests
    {
        // A first-commit dialog opens with no prefab: its file loads as a blank object, the panel's
        // development-mode placeholders give it its own buttons, and a click reaches its handler.
        [Fact]
        public void DialogOpensWithoutPrefabAndButtonRunsItsHandler()
        {
            Host.Shell shell = new Host.Shell(Host.Shell.FindRoot(), Path.Combine(Path.GetTempPath(), "game-dialog-test"));
            shell.Run("frames 300");

            DlgFriendHelpInstruction dlg = DlgBase<DlgFriendHelpInstruction, DlgFriendHelpInstructionBehaviour>.singleton;
            dlg.SetVisible(true);
            shell.Run("frames 10");
            Assert.True(dlg.Prepared);
            Assert.True(dlg.IsVisible());
            IXUIButton ok = dlg.GetBehaviour().m_Button_OK;
            Assert.NotNull(ok);
            Assert.NotSame(ok, dlg.GetBehaviour().m_Button_Close);

            // UIButtonMessage sends this message to the button when NGUI reports a click.
            ok.gameObject.SendMessage("OnButtonClick");

            Assert.False(dlg.IsVisible());
            Assert.False(dlg.Prepared);
        }

        // A panel without its layout gets the fixed rows its code indexes: the team window pages its teams by its four rows.
        [Fact]
        public void TeamWindowFromTheHudHasItsFourRows()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Team");
            Assert.StartsWith("DlgParty visible", InWorld.Run("wait DlgParty 200"));
            Assert.Equal(4, DlgParty.singleton.GetBehaviour().m_List_Team.Count);
            Assert.Equal("1/1", DlgParty.singleton.GetBehaviour().m_Label_Num.GetText());
            DlgParty.singleton.SetVisible(false);
        }

        // The skill window shows one row for each of the role's skill groups.
        [Fact]
        public void SkillWindowFromTheHudHasARowForEachSkillGroup()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Skill");
            Assert.StartsWith("DlgLearnSkill visible", InWorld.Run("wait DlgLearnSkill 200"));
            IXUIList rows = DlgLearnSkill.singleton.GetBehaviour().m_HoleList;
            Assert.NotEmpty(RoleSkill.Instance.m_GroupDataArray);
            Assert.Equal(RoleSkill.Instance.m_GroupDataArray.Length, rows.Count);
            Assert.Same(RoleSkill.Instance.m_GroupDataArray[1], rows.GetItemByIndex(1).Data);
            DlgLearnSkill.singleton.SetVisible(false);
        }

        // A shown dialog is drawn: the menu's System tab shows its settings page and the social menu's tab its page,
        // though these hosts show their pages only in their refresh hooks (DlgFunctionSystem, DlgFunctionSocial).
        [Fact]
        public void MenuTabsShowTheirPagesWhenOpened()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            InWorld.Run("wait DlgMain 50");
            InWorld.Tab("DlgMain m_Checkbox_System", DlgFunctionSystem.singleton);
            Assert.StartsWith("DlgSystem visible", InWorld.Run("wait DlgSystem 50"));
            InWorld.Tab("DlgMain m_Checkbox_Social", DlgFunctionSocial.singleton);
            Assert.StartsWith("DlgInvitation visible", InWorld.Tab("DlgFunctionSocial m_Checkbox_Invitation", DlgInvitation.singleton));
            Assert.False(DlgFriendList.singleton.IsVisible());
            DlgMain.singleton.SetVisible(false);
        }

        // The battle helper draws its skill slots when shown: a skill group of the role's profession by the name of the
        // combat skill its learn row starts (the bar's group ids joined to the skill table).
        [Fact]
        public void BattleHelperShowsItsSkillNamesWhenOpened()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            InWorld.Run("wait DlgMain 50");
            InWorld.Tab("DlgMain m_Checkbox_System", DlgFunctionSystem.singleton);
            Assert.StartsWith("DlgBattleHelper visible", InWorld.Tab("DlgFunctionSystem m_Checkbox_BattleHelper", DlgBattleHelper.singleton));
            DataLearnskill first = DataLearnskillManager.Instance.DataList.Find(r => r.Profession == InWorld.Role.Profession && r.StartSkill_Normal != 0);
            string name = DataSkillManager.Instance.DataList.Find(r => r.SkillID == first.StartSkill_Normal).SkillName;
            Assert.Equal(name, DlgBattleHelper.singleton.uiBehaviour.m_Label_Skill1.GetText());
            DlgMain.singleton.SetVisible(false);
        }

        // The chat window's channel tabs (fixed rows of its layout) pick what its text list shows, and both the
        // window's and the HUD's text lists keep the lines said.
        [Fact]
        public void WorldChatLineShowsInTheHudAndInItsChannelTab()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
            Assert.StartsWith("DlgChat visible", InWorld.Run("wait DlgChat 50"));
            InWorld.Run("select DlgChat m_ChatTypes 0");   // the window keeps the channel last picked (another test's guild line)
            InWorld.Run("type DlgChat m_Input_Other hello all");
            InWorld.Run("click DlgChat m_Send");
            Assert.True(InWorld.Pump(() => Lines(DlgJoyStick3.singleton.uiBehaviour.m_TextList_Chat).Contains("hello all")));
            Assert.Contains("hello all", Lines(DlgChat.singleton.uiBehaviour.m_TextList_Info));
            InWorld.Run("select DlgChat m_ChatTypes 2");
            Assert.DoesNotContain("hello all", Lines(DlgChat.singleton.uiBehaviour.m_TextList_Info));
            InWorld.Run("select DlgChat m_ChatTypes 0");
            Assert.Contains("hello all", Lines(DlgChat.singleton.uiBehaviour.m_TextList_Info));
            InWorld.Run("click DlgChat m_Button_Close");
        }

        // 35: an emote picked from the chat's emote list and an item link picked from the item picker (the show button,
        // the bag's potion) go out with the line, and the world channel shows both.
        [Fact]
        public void EmoteAndItemLinkAreSentInChat()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
            InWorld.Run("wait DlgChat 50");
            InWorld.Run("select DlgChat m_ChatTypes 0");
            InWorld.Run("click DlgChat m_Expression");
            InWorld.Run("click DlgChat m_List_Emotion[0]");
            InWorld.Run("click DlgChat m_Show");
            Assert.StartsWith("DlgItemSelect visible", InWorld.Run("wait DlgItemSelect 50"));
            InWorld.Run("click DlgItemSelect m_Checkbox_Item");
            InWorld.Run("click DlgItemSelect m_List_Item[0]");
            // Within the chat's send interval (another test's line) the send is refused; the player sends again.
            for (int i = 0; i < 3 && !Lines(DlgChat.singleton.uiBehaviour.m_TextList_Info).Contains("Small Potion"); i++)
            {
                InWorld.Run("click DlgChat m_Send");
                InWorld.Pump(() => Lines(DlgChat.singleton.uiBehaviour.m_TextList_Info).Contains("Small Potion"), 40);
            }
            Assert.Contains("Small Potion", Lines(DlgChat.singleton.uiBehaviour.m_TextList_Info));
            // The line drawn keeps the emote as an image; the chat's history keeps its text.
            Assert.Contains(Game.Logic.Chat.Instance.ChatHistory.Values, c => c.m_strContent.Contains("<image=emo_smile><url=3"));
            InWorld.Run("click DlgChat m_Button_Close");
        }

        // What the player typed and did not send is written back into the chat input when the window opens again.
        [Fact]
        public void UnsentChatTextStaysWhenTheChatOpensAgain()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
            InWorld.Run("wait DlgChat 50");
            InWorld.Run("type DlgChat m_Input_Other not sent yet");
            InWorld.Run("click DlgChat m_Button_Close");
            Assert.False(DlgChat.singleton.Prepared);
            InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
            InWorld.Run("wait DlgChat 50");
            Assert.Equal("not sent yet", DlgChat.singleton.uiBehaviour.m_Input_Other.GetText());
            InWorld.Run("click DlgChat m_Button_Close");
        }

        // Wearing the owned title from the title page shows it as the current title with its bonus (title.csv's attributes),
        // and taking it off shows none again.
        [Fact]
        public void TitleWornFromTheTitlePageShowsAsCurrent()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            InWorld.Run("wait DlgMain 50");
            InWorld.Tab("DlgMain m_Checkbox_Role", DlgFunctionRole.singleton);
            Assert.StartsWith("DlgTitle visible", InWorld.Tab("DlgFunctionRole m_Checkbox_Title", DlgTitle.singleton));
            IXUILabel current = DlgTitle.singleton.GetUIBehaviour().m_Label_CurrentTitle;
            string none = current.GetText();
            InWorld.Run("click DlgTitle m_Button_Equip");
            Assert.True(InWorld.Pump(() => current.GetText() == "Newcomer"));
            Assert.Equal(" " + Game.Data.Define.GetAttrLocalName("Attack") + ":+10", DlgTitle.singleton.GetUIBehaviour().m_Label_TitlePro.GetText());
            InWorld.Run("click DlgTitle m_Button_UnEquip");
            Assert.True(InWorld.Pump(() => current.GetText() == none));
            DlgMain.singleton.SetVisible(false);
        }

        private static string Lines(IXUITextList list)
        {
            return ((XUIRichTextList)list).GetText();
        }
    }
}
