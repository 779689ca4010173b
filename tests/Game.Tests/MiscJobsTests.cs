using Game;
using Game.Common;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using client.protocol;
using GameServer;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 64 (capsule draw), 79 (help, FAQ, user agreement) and the fly texts their results show.
    [Collection("Game")]
    public class MiscJobsTests
    {
        // The rows' texts as the Host shows them.
        private static string Labels(IXUIList list)
        {
            string all = "";
            for (int i = 0; i < list.Count; i++)
            {
                all += ((XUIListItem)list.GetItemByIndex(i)).GetText() + "|";
            }
            return all;
        }

        // A money and an exp gain from the server show their fly texts over the player.
        [Fact]
        public void MoneyAndExpGainsShowTheirFlyTexts()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.Money += 20;
                JobHandlers.SendAttr(InWorld.Role.Online, ERoleAttribute.ERA_MONEY, (long)InWorld.Role.Money);
                JobHandlers.SendAttr(InWorld.Role.Online, ERoleAttribute.ERA_EXP, (long)PlayerRole.Instance.Exp + 7);
            }
            IXUIList list = DlgFlyText.singleton.uiBehaviour.m_List_FlyTextExp;
            Assert.True(InWorld.Pump(() => Labels(list).Contains("+20") && Labels(list).Contains("7|")), Labels(list));
        }

        // A system message (the tip of a HUD button whose system is still closed) shows its text as a row.
        [Fact]
        public void SystemMessageShowsItsText()
        {
            InWorld.Enter();
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick3"));
            InWorld.Run("click DlgJoyStick3 m_Button_Arena");
            string tip = DataSystemopeningManager.Instance.GetDataByID((int)SystemOpening.SystemName.Arena).Tips;
            Assert.Contains(tip, Labels(DlgFlyText.singleton.uiBehaviour.m_List_FlyTextSystemInfo));
            Assert.Contains(tip, InWorld.Run("show"));
        }

        // The prize wheel opens with its 3x3 award grid, the middle cell naming the prize in the middle.
        [Fact]
        public void PrizeWheelOpensWithItsMiddleCell()
        {
            InWorld.Enter();
            DlgTurnTable.singleton.SetVisible(true);
            try
            {
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgTurnTable"));
                IXUIList list = DlgTurnTable.singleton.uiBehaviour.m_List_Award;
                Assert.Equal(9, list.Count);
                Assert.Equal(LocalString.Instance.Get("Roulette_MiddleAward_Text"), ((XUIListItem)list.GetItemByIndex(4)).GetText());
            }
            finally
            {
                DlgTurnTable.singleton.SetVisible(false);
            }
        }
    }
}
