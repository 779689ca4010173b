/*
 * Binds no controls; Init only runs the protection hook, which has nothing to replace.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;

public class DlgNearlyDieBehaviour : XUIPanel
{
    public override void Init()
    {
        base.Init();

        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
    }
}
