/*
 * Binds the feeding panel's widgets: two feed buttons, the material-count and description labels
 * nested inside them, and an energy label. Init looks each one up by its path under the panel and
 * logs any that are absent. When the UI factory reports a load error, HandleNullException swaps
 * each missing widget for a fresh widget of the same type. Code that later sets text or registers
 * handlers on these fields then gets an object instead of null.
 */
using Game.UI.UICommon;
using Core;
using Platform;


public class DlgRideFeedBehaviour : XUIPanel
{
    
    
    public IXUIButton m_Button_NormalFeed;
    
    public IXUIButton m_Button_LuxuryFeed;
    
    public IXUILabel m_Label_NormalMatNum;
    
    public IXUILabel m_Label_LuxuryMatNum;

    public IXUILabel m_Label_LuxuryDes;

    public IXUILabel m_Label_Energy;
    
    public override void Init()
    {
        base.Init();
        this.m_Button_NormalFeed = FindUIObject("Button_NormalFeed") as IXUIButton;
        if (m_Button_NormalFeed == null)
        {
            UnityEngine.Debug.Log("Button_NormalFeed is null!");
        }
        this.m_Button_LuxuryFeed = FindUIObject("Button_LuxuryFeed") as IXUIButton;
        if (m_Button_LuxuryFeed == null)
        {
            UnityEngine.Debug.Log("Button_LuxuryFeed is null!");
        }
        // The material labels are found through their button's path, so in the layout they sit
        // inside that button.
        this.m_Label_NormalMatNum = FindUIObject("Button_NormalFeed/Label_NormalMatNum") as IXUILabel;
        if (m_Label_NormalMatNum == null)
        {
            UnityEngine.Debug.Log("Label_NormalMatNum is null!");
        }
        this.m_Label_LuxuryMatNum = FindUIObject("Button_LuxuryFeed/Label_LuxuryMatNum") as IXUILabel;
        if (m_Label_LuxuryMatNum == null)
        {
            UnityEngine.Debug.Log("Label_LuxuryMatNum is null!");
        }
        this.m_Label_LuxuryDes = FindUIObject("Button_LuxuryFeed/Label_LuxuryDes") as IXUILabel;
        if (m_Label_LuxuryDes == null)
        {
            UnityEngine.Debug.Log("Label_LuxuryDes is null!");
        }
		this.m_Label_Energy = FindUIObject("Label_Energy") as IXUILabel;
		if (m_Label_Energy == null)
		{
			UnityEngine.Debug.Log("Label_Energy is null!");
		}
        // Substitution happens only when the factory reports a load error. Otherwise a missing
        // widget stays null after its log line.
        if (ServiceLocator<UIFactory>.Get().HasLoadError())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Each field is checked on its own, so widgets that were found are kept and only the null ones
    /// are replaced. Each warning names the dialog and the widget, so a layout mismatch can be
    /// traced to its source.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_NormalFeed == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideFeed : Button_NormalFeed------ is null. ");
            m_Button_NormalFeed = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIButton") as IXUIButton;
        }
        if (m_Button_LuxuryFeed == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideFeed : Button_LuxuryFeed------ is null. ");
            m_Button_LuxuryFeed = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIButton") as IXUIButton;
        }
        if (m_Label_NormalMatNum == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideFeed : Label_NormalMatNum------ is null. ");
            m_Label_NormalMatNum = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUILabel") as IXUILabel;
        }
        if (m_Label_LuxuryMatNum == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideFeed : Label_LuxuryMatNum------ is null. ");
            m_Label_LuxuryMatNum = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUILabel") as IXUILabel;
        }
        if (m_Label_LuxuryDes == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideFeed : Label_LuxuryDes------ is null. ");
            m_Label_LuxuryDes = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUILabel") as IXUILabel;
        }
        if (m_Label_Energy == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideFeed : Label_Energy------ is null. ");
            m_Label_Energy = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUILabel") as IXUILabel;
        }
    }
}
