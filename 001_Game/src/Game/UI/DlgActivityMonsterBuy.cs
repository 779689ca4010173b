// The purchase dialog of the monster event that DlgActMonsterInfo's buy button opens.
namespace Game.UI
{
    public class DlgActivityMonsterBuy : DlgBase<DlgActivityMonsterBuy, DlgActivityMonsterBuyBehaviour>
    {
        public override string fileName { get { return "ActivityPanel/DlgActivityMonsterBuy"; } }
    }
}
