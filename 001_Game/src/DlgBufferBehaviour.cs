/*
 * A panel with no widget fields. Init runs the base setup and, when ProtectionEnabled is true,
 * calls HandleNullException, which is empty, so nothing is bound or replaced.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game;
using Game.Common;


public class DlgBufferBehaviour : Game.UI.UICommon.XUIPanel
{
	#region UI Property
	#endregion

	#region Callback method
		
	#endregion

	#region Callback binder
	#endregion

	#region  interface method
		public override void Init()
		{
			base.Init();
            if (Singleton<UIManager>.singleton.ProtectionEnabled)
            {
                HandleNullException();
            }
		}

        public void HandleNullException()
        {
        }
		
	#endregion
}
