/*
 * Chooses between the desktop DlgTarget and the phone DlgTargetPhone singletons.
 * ResolveDynamicInterface decides by the desktop flag it is given. Instance decides by the UI
 * factory's IsPad() check and refreshes the chosen layout.
 */
using Game;
using Core;
using Platform;

namespace Game.UI
{
/// <summary>
/// Dynamic form of target Dialog
/// </summary>
public class DlgTargetDynamic : DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>
{
    protected override IDlgTargetDynamic ResolveDynamicInterface(bool desktop)
    {
        if (desktop)
        {
            return DlgBase<DlgTarget, DlgTargetBehaviour>.singleton;
        }
        else
        {
            return DlgBase<DlgTargetPhone, DlgTargetPhoneBehaviour>.singleton;
        }
    }

    public void RefreshTarget()
    {
        GetBehaviour.RefreshTarget();
    }

    public void SetHPBarNum(int nNum) { GetBehaviour.SetHPBarNum(nNum); }

    public void PreLoadTargetHeadTexture(string strHead) { GetBehaviour.PreLoadTargetHeadTexture(strHead); }

    /// <summary>
    /// Refreshes exactly one of the two layouts per call; the other is left untouched.
    /// </summary>
    public void Instance()
    {
        if (ServiceLocator<UIFactory>.Instance().IsPad())
        {
            DlgBase<DlgTarget, DlgTargetBehaviour>.singleton.Refresh();
        }
        else
        {
            DlgBase<DlgTargetPhone, DlgTargetPhoneBehaviour>.singleton.Refresh();
        }
    }
}
}
