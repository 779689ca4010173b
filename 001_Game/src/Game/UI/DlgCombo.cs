// The combo counter dialog that App.Tiles.SkillManager looks at after five quick hits.
namespace Game.UI
{
    public class DlgCombo : DlgBase<DlgCombo, DlgComboBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgCombo.UI";
            }
        }
    }
}
