/*
 * Binds one dialog panel's nine widgets to public fields: eight floating-text lists and one
 * background sprite. Init follows a fixed child path for each widget, takes the named component,
 * casts it to the UI interface and logs any field that comes back null. After every lookup has
 * run, and only when the UI factory's AutoFindNode returns true, HandleNullException fills each
 * field that is still null with a widget from the factory. It must therefore run after the lookup
 * blocks, and it leaves fields that were already found untouched.
 */
using UnityEngine;

/// <summary>
/// The fields stay null until Init runs. They can still be null after it if both the path lookup
/// and the factory fallback fail to produce a widget.
/// </summary>
public class DlgFlyTextBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIList m_List_FlyTextSystemInfo;
    public Game.UI.UICommon.IXUIList m_List_FlyMapName;
    public Game.UI.UICommon.IXUIList m_List_FlyTextCrit;
    public Game.UI.UICommon.IXUIList m_List_FlyTextDamage;
    public Game.UI.UICommon.IXUIList m_List_FlyTextDot;
    public Game.UI.UICommon.IXUIList m_List_FlyTextExp;
    public Game.UI.UICommon.IXUIList m_List_FlyTextBC;
    public Game.UI.UICommon.IXUIList m_List_FlyTextBulletin;
    public Game.UI.UICommon.IXUISprite m_Sprite_BGLine;

    public override void Init()
    {
        base.Init();
        {
            // FindChild takes a slash-separated path relative to this transform. This list must
            // sit under a child named Panel_SystemInfo, and moving it elsewhere in the hierarchy
            // makes the lookup miss.
            Transform child = this.transform.FindChild("Panel_SystemInfo/List_FlyTextSystemInfo");
            if (null != child)
            {
                // GetComponent by string name returns null when the node lacks that component. The
                // as cast also yields null if the component does not implement IXUIList, so both
                // cases reach the log below.
                m_List_FlyTextSystemInfo = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            // The check sits outside the if, so a missing node and a missing component are logged
            // the same way.
            if (m_List_FlyTextSystemInfo == null)
            {
                Debug.Log("List_FlyTextSystemInfo is null!");
            }
        }
        {
            Transform child = this.transform.FindChild("List_FlyMapName");
            if (null != child)
            {
                m_List_FlyMapName = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_FlyMapName == null)
            {
                Debug.Log("List_FlyMapName is null!");
            }
        }
        {
            Transform child = this.transform.FindChild("List_FlyTextCrit");
            if (null != child)
            {
                m_List_FlyTextCrit = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_FlyTextCrit == null)
            {
                Debug.Log("List_FlyTextCrit is null!");
            }
        }
        {
            Transform child = this.transform.FindChild("List_FlyTextDamage");
            if (null != child)
            {
                m_List_FlyTextDamage = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_FlyTextDamage == null)
            {
                Debug.Log("List_FlyTextDamage is null!");
            }
        }
        {
            Transform child = this.transform.FindChild("List_FlyTextDot");
            if (null != child)
            {
                m_List_FlyTextDot = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_FlyTextDot == null)
            {
                Debug.Log("List_FlyTextDot is null!");
            }
        }
        {
            Transform child = this.transform.FindChild("List_FlyTextExp");
            if (null != child)
            {
                m_List_FlyTextExp = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_FlyTextExp == null)
            {
                Debug.Log("List_FlyTextExp is null!");
            }
        }
        {
            // Like the system-info list, the broadcast and bulletin lists are nested one level
            // down inside their own panels, while the other lists sit directly under this
            // transform.
            Transform child = this.transform.FindChild("Panel_BC/List_FlyTextBC");
            if (null != child)
            {
                m_List_FlyTextBC = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_FlyTextBC == null)
            {
                Debug.Log("List_FlyTextBC is null!");
            }
        }
        {
            Transform child = this.transform.FindChild("Panel_Bulletin/List_FlyTextBulletin");
            if (null != child)
            {
                m_List_FlyTextBulletin = child.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (m_List_FlyTextBulletin == null)
            {
                Debug.Log("List_FlyTextBulletin is null!");
            }
        }
        {
            Transform child = this.transform.FindChild("Sprite_BGLine");
            if (null != child)
            {
                // Unlike the lists, the background line is read as an XUISprite and cast to
                // IXUISprite.
                m_Sprite_BGLine = child.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
            }
            if (m_Sprite_BGLine == null)
            {
                Debug.Log("Sprite_BGLine is null!");
            }
        }
        // The fallback is gated by the factory's AutoFindNode flag. When it returns false, any
        // field the lookups missed stays null after Init returns.
        if (Core.ServiceLocator<Platform.UIFactory>.Instance().AutoFindNode())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Each branch acts only on a field that is still null, so calling this again leaves widgets
    /// that were already found unchanged.
    /// </summary>
    public void HandleNullException()
    {
        if (m_List_FlyTextSystemInfo == null)
        {
            // The warning names both the dialog and the field, so a mismatch between prefab and
            // code can be traced to a single widget.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyTextSystemInfo------ is null. ");
            // The factory is asked only by widget type name, with the same argument for all eight
            // list fields. The result is cast with as, so a widget of another type still leaves
            // the field null.
            m_List_FlyTextSystemInfo = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FlyMapName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyMapName------ is null. ");
            m_List_FlyMapName = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FlyTextCrit == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyTextCrit------ is null. ");
            m_List_FlyTextCrit = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FlyTextDamage == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyTextDamage------ is null. ");
            m_List_FlyTextDamage = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FlyTextDot == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyTextDot------ is null. ");
            m_List_FlyTextDot = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FlyTextExp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyTextExp------ is null. ");
            m_List_FlyTextExp = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FlyTextBC == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyTextBC------ is null. ");
            m_List_FlyTextBC = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FlyTextBulletin == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : List_FlyTextBulletin------ is null. ");
            m_List_FlyTextBulletin = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_Sprite_BGLine == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFlyText : Sprite_BGLine------ is null. ");
            // The sprite falls back through the same factory call, keyed by XUISprite instead of
            // XUIList.
            m_Sprite_BGLine = Core.ServiceLocator<Platform.UIFactory>.Instance().GetWidgetByNodePath("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }
}
