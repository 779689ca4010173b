/*
 * Finds the pet skill panel's four widgets by relative path when Init runs: a name label, a
 * skill-name label, a skill-info label and an icon picture. A missing widget is only logged at
 * first. When the UI manager's protection switch is on, any widget still missing is replaced by a
 * component from the UI manager, so later writes to these fields reach an object instead of null.
 */
using Game.UI.UICommon;
using UnityEngine;

public class DlgDevilPetPassivityBehaviour : XUIPanel
{
    public IXUILabel m_Label_Name;    // Guid : ab764bc9-706a-489a-bbd7-9ef52cfce9a6, Path : /Label_Name
    public IXUILabel m_Label_SkillName;    // Guid : 5e16d9d6-b65e-4749-91e1-8abed4e7faaa, Path : /Label_SkillName
    public IXUILabel m_Label_SkillInfo;    // Guid : 4aa67d9a-9fa7-4b46-8e1f-e7679dc0de1a, Path : /Label_SkillInfo
    public IXUIPicture m_Text_Icon_S2;    // Guid : 786a8ba2-33ff-4751-a77e-1c5c82939dd4, Path : /Servant_Icon_S2/Text_Icon_S2
    /// <summary>
    /// The icon sits one level down under Servant_Icon_S2, so its lookup path has two segments.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
        if (m_Label_Name == null)
        {
            Debug.Log("Label_Name is null!");
        }
        m_Label_SkillName = FindUIObject("Label_SkillName") as IXUILabel;
        if (m_Label_SkillName == null)
        {
            Debug.Log("Label_SkillName is null!");
        }
        m_Label_SkillInfo = FindUIObject("Label_SkillInfo") as IXUILabel;
        if (m_Label_SkillInfo == null)
        {
            Debug.Log("Label_SkillInfo is null!");
        }
        m_Text_Icon_S2 = FindUIObject("Servant_Icon_S2/Text_Icon_S2") as IXUIPicture;
        if (m_Text_Icon_S2 == null)
        {
            Debug.Log("Text_Icon_S2 is null!");
        }
        // This runs after all four lookups, so the fallback sees every field that came back null.
        if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
	#region Null Exception Handler
	// User-defined method
	public void HandleNullException()
    {
        // Each field is checked on its own, and a found widget is left untouched. A missing one is
        // logged with the panel and path before it is replaced. Label fields request "XUILabel"
        // and the picture requests "XUIPicture", matching the interface each is cast to.
        if(m_Label_Name == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetPassivity : Label_Name------ is null. ");
            m_Label_Name = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_SkillName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetPassivity : Label_SkillName------ is null. ");
            m_Label_SkillName = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_SkillInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetPassivity : Label_SkillInfo------ is null. ");
            m_Label_SkillInfo = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if(m_Text_Icon_S2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetPassivity : Text_Icon_S2------ is null. ");
            m_Text_Icon_S2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
    }
	#endregion
}
