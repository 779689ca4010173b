/*
 * Binds the widgets of a draw-selection panel: a title label, a close button, and lottery and
 * turntable buttons that each hold a label and a sprite. Init looks up each widget by its path in
 * the panel hierarchy and logs every lookup that comes back null. When the UIManager's
 * ProtectionEnabled flag is set, HandleNullException then reassigns each field that is still null
 * from UIManager.GetComponent.
 */
using Game.UI.UICommon;

/// <summary>
/// The fields are public and are assigned only in Init and HandleNullException, so they stay null
/// until Init has run.
/// </summary>
public class DlgLotteryMainBehaviour : XUIPanel 
{
    public IXUILabel m_Label_Title;

    public IXUILabel m_Label_Lottery;

    public IXUILabel m_Label_TurnTable;

    public IXUIButton m_Button_Lottery;

    public IXUIButton m_Button_TurnTable;

    public IXUIButton m_Button_Close;

    public IXUISprite m_Sprite_Lottery;

    public IXUISprite m_Sprite_TurnTable;

    public override void Init() {
        base.Init();
        // Paths are relative to the panel. Labels and sprites are nested under their buttons, so
        // renaming Button_Lottery or Button_TurnTable in the layout breaks three lookups each.
        m_Label_Title = FindUIObject("XXXX_BGStretch/Group_Muti/Label_Title") as IXUILabel;
        // A failed lookup only logs a message and leaves the field null; Init keeps going.
        if (m_Label_Title == null){UnityEngine.Debug.Log("Label_Title is null!");}
        m_Label_Lottery = FindUIObject("Button_Lottery/Label_Lottery") as IXUILabel;
        if (m_Label_Lottery == null){UnityEngine.Debug.Log("Label_Lottery is null!");}
        m_Label_TurnTable = FindUIObject("Button_TurnTable/Label_TurnTable") as IXUILabel;
        if (m_Label_TurnTable == null){UnityEngine.Debug.Log("Label_TurnTable is null!");}
        m_Button_Lottery = FindUIObject("Button_Lottery") as IXUIButton;
        if (m_Button_Lottery == null){UnityEngine.Debug.Log("Button_Lottery is null!");}
        m_Button_TurnTable = FindUIObject("Button_TurnTable") as IXUIButton;
        if (m_Button_TurnTable == null){UnityEngine.Debug.Log("Button_TurnTable is null!");}
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null){UnityEngine.Debug.Log("Button_Close is null!");}
        m_Sprite_Lottery = FindUIObject("Button_Lottery/Sprite_Lottery") as IXUISprite;
        if (m_Sprite_Lottery == null){UnityEngine.Debug.Log("Sprite_Lottery is null!");}
        m_Sprite_TurnTable = FindUIObject("Button_TurnTable/Sprite_TurnTable") as IXUISprite;
        if (m_Sprite_TurnTable == null){UnityEngine.Debug.Log("Sprite_TurnTable is null!");}

        // This runs after all lookups, so it sees exactly which fields are still null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) {
            HandleNullException();
        }
    }

    /// <summary>
    /// For each field that is null, this logs a warning naming the panel and the field. It then
    /// asks GetComponent for the type string that matches the field: XUILabel for labels, XUIButton
    /// for buttons and XUISprite for sprites. Fields found in Init are left as they are.
    /// </summary>
    public void HandleNullException() {
        if (m_Label_Title == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Lottery == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Label_Lottery------ is null. ");
            m_Label_Lottery = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_TurnTable == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Label_TurnTable------ is null. ");
            m_Label_TurnTable = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Button_Lottery == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Button_Lottery------ is null. ");
            m_Button_Lottery = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_TurnTable == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Button_TurnTable------ is null. ");
            m_Button_TurnTable = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Sprite_Lottery == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Sprite_Lottery------ is null. ");
            m_Sprite_Lottery = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_TurnTable == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryMain : Sprite_TurnTable------ is null. ");
            m_Sprite_TurnTable = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
    }
}
