// The capsule shop of one capsule group, picked in DlgCapsuleMain's list; DlgCapsuleResult returns to it.
namespace Game.UI
{
    public class DlgCapsule : DlgBase<DlgCapsule, DlgCapsuleBehaviour>
    {
        private int m_GroupID;

        public override string fileName { get { return "DlgCapsule.UI"; } }

        // Shows the shop of the given capsule group (DlgCapsuleMain hides itself after this).
        public void UpdateCapsule(int groupID)
        {
            m_GroupID = groupID;
            SetVisible(true);
            Refresh();
        }
    }
}
