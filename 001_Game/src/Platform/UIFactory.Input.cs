/*
 * Input state the facade reports to the input manager and the dialogs.
 */
using Game;
using Game.UI;

namespace Platform
{
    public partial class UIFactory
    {
        public bool IsAutoBattle() { return global::App.Tiles.AutoFightManager.Instance().IsAutoBatter(); }

        // Controller (gamepad) mode: this client is driven by mouse, keyboard and touch.
        public bool IsControllerMode() { return false; }

        // UI keys are held back while an input field has the keyboard focus.
        public bool IsInputBlocked() { return null != XUITool.Instance && XUITool.Instance.IsInputHasFocus; }
    }
}
