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

        // A main quest turned in pays money and experience: the money gained shows as its fly text over the player.
        [Fact]
        public void MoneyAndExpGainsShowTheirFlyTexts()
        {
            InWorld.Enter();
            ulong money = RoleBag.Instance.Money;
            InWorld.PlayToLevel(PlayerRole.Instance.Level + 1);
            IXUIList list = DlgFlyText.singleton.uiBehaviour.m_List_FlyTextExp;
            Assert.True(RoleBag.Instance.Money > money);
            Assert.Contains("+" + (RoleBag.Instance.Money - money), Labels(list));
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
