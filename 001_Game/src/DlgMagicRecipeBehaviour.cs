/*
 * Binds the recipe dialog's close button, option list and tip background sprite by finding named
 * child transforms under the panel and fetching each component by its type name. Init must run
 * before any of the three fields is read. Each lookup logs a message when the child or component
 * is absent, and in the UI factory's debug mode every field still null afterwards is filled with a
 * freshly loaded object of the matching type, so later callers get a non-null reference.
 */
using UnityEngine;
using Core;
using Platform;

public class DlgMagicRecipeBehaviour : Game.UI.UICommon.XUIPanel {
	///   
	///   XUIButton 关闭配方界面                           
	///   
    public Game.UI.UICommon.IXUIButton m_Button_Close;

	///   
	///   XUIList 按钮选项                           
	///   
    public Game.UI.UICommon.IXUIList m_List_Button_Option;

	///   
	///   XUISprite 悬浮提示背景
	///   
    public Game.UI.UICommon.IXUISprite m_Sprite_Tip_BG;


    public override void Init()
    {
        base.Init();

        // The do/while(false) runs exactly once; it only gives each lookup its own scope so all
        // three can declare a local named transform.
        do
        {
            UnityEngine.Transform transform = base.transform.FindChild("Button_Close");
            // A missing child leaves the field as it was (null on first Init), and the null check
            // below then logs the name.
            if (null != transform)
            {
                m_Button_Close = transform.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
            }
            if (m_Button_Close == null)
            {
                Debug.Log("Button_Close" + " is null!");
            }
        } while (false);
        
        do
        {
            UnityEngine.Transform transform = base.transform.FindChild("Panel/List_Button_Option");
            if (null != transform)
            {
                m_List_Button_Option = transform.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_Button_Option == null)
            {
                Debug.Log("List_Button_Option" + " is null!");
            }
        } while (false);
        
        do
        {
            UnityEngine.Transform transform = base.transform.FindChild("Sprite_Tip_BG");
            if (null != transform)
            {
                m_Sprite_Tip_BG = transform.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
            }
            if (m_Sprite_Tip_BG == null)
            {
                Debug.Log("Sprite_Tip_BG" + " is null!");
            }
        } while (false);
        // The fallback runs after all three lookups, so one pass sees every binding that failed.
        if(ServiceLocator<UIFactory>.Instance().IsDebugMode())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// sometimes the ui resources and codes doesn't match, this is to handle the null exception
    /// </summary>
    public void HandleNullException()
    {
        // A field is replaced only when it is still null, so a binding that Init found is never
        // overwritten. The replacement is loaded by component type name alone, so it is a separate
        // object, not the named child of this panel.
        if ( m_Button_Close == null )
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicRecipe : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.Instance().LoadGameObject("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if ( m_List_Button_Option == null )
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicRecipe : List_Button_Option------ is null. ");
            m_List_Button_Option = ServiceLocator<UIFactory>.Instance().LoadGameObject("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if ( m_Sprite_Tip_BG == null )
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicRecipe : Sprite_Tip_BG------ is null. ");
            m_Sprite_Tip_BG = ServiceLocator<UIFactory>.Instance().LoadGameObject("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }
}
