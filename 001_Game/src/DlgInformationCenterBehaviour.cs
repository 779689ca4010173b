/*
 * Binds the widgets of an information-center panel made of three function sections, a check-page
 * list and a close button. Function1 and Function2 each hold a button with its label, a title and
 * a panel with a content label. Function2 also holds an award list, and Function3 has a title,
 * panel and content but no button. Init finds every widget by path and logs the null ones. With
 * the UIManager's ProtectionEnabled flag set, HandleNullException reassigns each null field from
 * UIManager.GetComponent.
 */
using Game.UI.UICommon;

/// <summary>
/// All fields are public and are written only by Init and HandleNullException.
/// </summary>
public class DlgInformationCenterBehaviour : XUIPanel 
{
    /// <summary>
    /// This button is found under the Close node, not at the panel root.
    /// </summary>
    public IXUIButton m_Button_Close;

    public IXUIButton m_Button_F1;

    public IXUIButton m_Button_F2;

    /// <summary>
    /// This group is the parent of m_List_CheckPage.
    /// </summary>
    public IXUIGroup m_Group_CheckPage;

    /// <summary>
    /// Each FunctionN group is the parent of PanelN and of the TittleN label. Each PanelN holds a
    /// Group_Content node with the ContentN label.
    /// </summary>
    public IXUIGroup m_Function1;

    public IXUIGroup m_Panel1;

    public IXUIGroup m_Function2;

    public IXUIGroup m_Panel2;

    public IXUIGroup m_Function3;

    public IXUIGroup m_Panel3;

    public IXUIList m_List_CheckPage;

    /// <summary>
    /// Although it is named as a group, this field is typed and bound as an IXUIList, and its
    /// fallback also asks for XUIList.
    /// </summary>
    public IXUIList m_Group_Award;

    /// <summary>
    /// Label_Button1 and Label_Button2 sit inside Button_F1 and Button_F2. Function3 has no button
    /// label.
    /// </summary>
    public IXUILabel m_Label_Button1;

    public IXUILabel m_Label_Content1;

    /// <summary>
    /// Tittle is the spelling used in both the field names and the hierarchy paths, and the lookups
    /// only succeed while the layout uses the same spelling.
    /// </summary>
    public IXUILabel m_Label_Tittle1;

    public IXUILabel m_Label_Button2;

    public IXUILabel m_Label_Content2;

    public IXUILabel m_Label_Tittle2;

    public IXUILabel m_Label_Content3;

    public IXUILabel m_Label_Tittle3;

    /// <summary>
    /// The lookups run in declaration order after base.Init. Each miss logs only the node name, and
    /// a field missed here stays null unless protection is on.
    /// </summary>
    public override void Init() {
        base.Init();
        m_Button_Close = FindUIObject("Close/Button_Close") as IXUIButton;
        if (m_Button_Close == null){UnityEngine.Debug.Log("Button_Close is null!");}
        m_Button_F1 = FindUIObject("Function1/Button_F1") as IXUIButton;
        if (m_Button_F1 == null){UnityEngine.Debug.Log("Button_F1 is null!");}
        m_Button_F2 = FindUIObject("Function2/Button_F2") as IXUIButton;
        if (m_Button_F2 == null){UnityEngine.Debug.Log("Button_F2 is null!");}
        m_Group_CheckPage = FindUIObject("Group_CheckPage") as IXUIGroup;
        if (m_Group_CheckPage == null){UnityEngine.Debug.Log("Group_CheckPage is null!");}
        m_Function1 = FindUIObject("Function1") as IXUIGroup;
        if (m_Function1 == null){UnityEngine.Debug.Log("Function1 is null!");}
        m_Panel1 = FindUIObject("Function1/Panel1") as IXUIGroup;
        if (m_Panel1 == null){UnityEngine.Debug.Log("Panel1 is null!");}
        m_Function2 = FindUIObject("Function2") as IXUIGroup;
        if (m_Function2 == null){UnityEngine.Debug.Log("Function2 is null!");}
        m_Panel2 = FindUIObject("Function2/Panel2") as IXUIGroup;
        if (m_Panel2 == null){UnityEngine.Debug.Log("Panel2 is null!");}
        m_Function3 = FindUIObject("Function3") as IXUIGroup;
        if (m_Function3 == null){UnityEngine.Debug.Log("Function3 is null!");}
        m_Panel3 = FindUIObject("Function3/Panel3") as IXUIGroup;
        if (m_Panel3 == null){UnityEngine.Debug.Log("Panel3 is null!");}
        m_List_CheckPage = FindUIObject("Group_CheckPage/List_CheckPage") as IXUIList;
        if (m_List_CheckPage == null){UnityEngine.Debug.Log("List_CheckPage is null!");}
        m_Group_Award = FindUIObject("Function2/Group_Award") as IXUIList;
        if (m_Group_Award == null){UnityEngine.Debug.Log("Group_Award is null!");}
        // Button labels are reached through their button's path, so moving Button_F1 out of
        // Function1 breaks both m_Button_F1 and this lookup.
        m_Label_Button1 = FindUIObject("Function1/Button_F1/Label_Button1") as IXUILabel;
        if (m_Label_Button1 == null){UnityEngine.Debug.Log("Label_Button1 is null!");}
        // Content labels sit under PanelN/Group_Content. Group_Content itself has no field.
        m_Label_Content1 = FindUIObject("Function1/Panel1/Group_Content/Label_Content1") as IXUILabel;
        if (m_Label_Content1 == null){UnityEngine.Debug.Log("Label_Content1 is null!");}
        m_Label_Tittle1 = FindUIObject("Function1/Label_Tittle1") as IXUILabel;
        if (m_Label_Tittle1 == null){UnityEngine.Debug.Log("Label_Tittle1 is null!");}
        m_Label_Button2 = FindUIObject("Function2/Button_F2/Label_Button2") as IXUILabel;
        if (m_Label_Button2 == null){UnityEngine.Debug.Log("Label_Button2 is null!");}
        m_Label_Content2 = FindUIObject("Function2/Panel2/Group_Content/Label_Content2") as IXUILabel;
        if (m_Label_Content2 == null){UnityEngine.Debug.Log("Label_Content2 is null!");}
        m_Label_Tittle2 = FindUIObject("Function2/Label_Tittle2") as IXUILabel;
        if (m_Label_Tittle2 == null){UnityEngine.Debug.Log("Label_Tittle2 is null!");}
        m_Label_Content3 = FindUIObject("Function3/Panel3/Group_Content/Label_Content3") as IXUILabel;
        if (m_Label_Content3 == null){UnityEngine.Debug.Log("Label_Content3 is null!");}
        m_Label_Tittle3 = FindUIObject("Function3/Label_Tittle3") as IXUILabel;
        if (m_Label_Tittle3 == null){UnityEngine.Debug.Log("Label_Tittle3 is null!");}

        // Checked once per Init; with the flag off, missing widgets stay null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) {
            HandleNullException();
        }
    }

    /// <summary>
    /// For each of the twenty fields that is still null, this logs a warning naming the panel and
    /// the field. It then reassigns the field from GetComponent with the matching type name:
    /// XUIButton, XUIGroup, XUIList or XUILabel. A field bound in Init is never touched.
    /// </summary>
    public void HandleNullException() {
        if (m_Button_Close == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_F1 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Button_F1------ is null. ");
            m_Button_F1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_F2 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Button_F2------ is null. ");
            m_Button_F2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        // All seven group fields, sections and panels alike, ask for XUIGroup.
        if (m_Group_CheckPage == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Group_CheckPage------ is null. ");
            m_Group_CheckPage = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Function1 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Function1------ is null. ");
            m_Function1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Panel1 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Panel1------ is null. ");
            m_Panel1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Function2 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Function2------ is null. ");
            m_Function2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Panel2 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Panel2------ is null. ");
            m_Panel2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Function3 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Function3------ is null. ");
            m_Function3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Panel3 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Panel3------ is null. ");
            m_Panel3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        // Both list fields, including m_Group_Award, ask for XUIList.
        if (m_List_CheckPage == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : List_CheckPage------ is null. ");
            m_List_CheckPage = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Group_Award == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Group_Award------ is null. ");
            m_Group_Award = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        // The eight label fields all ask for XUILabel, and each warning names its field as spelled
        // in the hierarchy, Tittle included.
        if (m_Label_Button1 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Button1------ is null. ");
            m_Label_Button1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Content1 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Content1------ is null. ");
            m_Label_Content1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tittle1 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Tittle1------ is null. ");
            m_Label_Tittle1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Button2 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Button2------ is null. ");
            m_Label_Button2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Content2 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Content2------ is null. ");
            m_Label_Content2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tittle2 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Tittle2------ is null. ");
            m_Label_Tittle2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Content3 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Content3------ is null. ");
            m_Label_Content3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tittle3 == null){UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgInformationCenter : Label_Tittle3------ is null. ");
            m_Label_Tittle3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
