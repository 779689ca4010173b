// The mount SkillStudy panel's behaviour; it holds no controls of its own.
using Game.UI.UICommon;

public class DlgRideSkillStudyBehaviour : XUIPanel
{
}
