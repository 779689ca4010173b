/*
 * Binds the sweep reward panel's widgets by looking up each child path under the panel root and
 * casting it to the expected widget interface. Init logs every lookup that fails. When the UI
 * manager's protection flag is on, HandleNullException fills each missing field with a component
 * of the matching type taken from the UI manager, so code reading these fields gets an object
 * instead of null. All fields stay null until Init runs.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;

public class DlgSweepProcessBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Root group; every other lookup path below starts from it.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_Panel_Award;
    /// <summary>
    /// Bound to a node inside SweepAward, the same parent that holds the Exp, Money and Present
    /// groups.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_saodangliuguang;
    public Game.UI.UICommon.IXUILabel m_Label_Title;
    public Game.UI.UICommon.IXUILabel m_Label_Exp;
    public Game.UI.UICommon.IXUILabel m_Label_Money;
    public Game.UI.UICommon.IXUILabel m_Label_Present;
    public Game.UI.UICommon.IXUILabel m_Label_Over;
    public Game.UI.UICommon.IXUIList m_Group_Item1;
    public Game.UI.UICommon.IXUIButton m_Button_Again;
    public Game.UI.UICommon.IXUIButton m_Button_Over;
	/// <summary>
	/// base.Init runs first, before any FindUIObject lookup.
	/// </summary>
	public override void Init()
	{
	    base.Init();
        // Because the result is converted with as, a node of another widget type yields null just
        // like a missing node, and is only logged.
        m_Panel_Award = FindUIObject("Panel_Award") as IXUIGroup;
        if (m_Panel_Award == null ){
           Debug.Log("Panel_Award is null!");
        }
        m_saodangliuguang = FindUIObject("Panel_Award/SweepAward/saodangliuguang") as IXUIGroup;
        if (m_saodangliuguang == null ){
           Debug.Log("saodangliuguang is null!");
        }
        m_Label_Title = FindUIObject("Panel_Award/Label_Title") as IXUILabel;
        if (m_Label_Title == null ){
           Debug.Log("Label_Title is null!");
        }
        m_Label_Exp = FindUIObject("Panel_Award/SweepAward/Exp/Label_Exp") as IXUILabel;
        if (m_Label_Exp == null ){
           Debug.Log("Label_Exp is null!");
        }
        m_Label_Money = FindUIObject("Panel_Award/SweepAward/Money/Label_Money") as IXUILabel;
        if (m_Label_Money == null ){
           Debug.Log("Label_Money is null!");
        }
        m_Label_Present = FindUIObject("Panel_Award/SweepAward/Present/Label_Present") as IXUILabel;
        if (m_Label_Present == null ){
           Debug.Log("Label_Present is null!");
        }
        // This label is looked up under the Button_Again path, not under Button_Over.
        m_Label_Over = FindUIObject("Panel_Award/Button_Again/Label_Over") as IXUILabel;
        if (m_Label_Over == null ){
           Debug.Log("Label_Over is null!");
        }
        // Bound as a list rather than a group.
        m_Group_Item1 = FindUIObject("Panel_Award/SweepAward/Group_Item1") as IXUIList;
        if (m_Group_Item1 == null ){
           Debug.Log("Group_Item1 is null!");
        }
        m_Button_Again = FindUIObject("Panel_Award/Button_Again") as IXUIButton;
        if (m_Button_Again == null ){
           Debug.Log("Button_Again is null!");
        }
        m_Button_Over = FindUIObject("Panel_Award/Button_Over") as IXUIButton;
        if (m_Button_Over == null ){
           Debug.Log("Button_Over is null!");
        }
		
		// Without protection the missing fields stay null after the log lines.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}	
	
    /// <summary>
    /// Replaces only fields that are still null, so widgets that were found are never overwritten.
    /// Each replacement is a GetComponent lookup by type name on the UI manager singleton, so all
    /// missing fields of one type get that same component. If the lookup or the cast fails, the
    /// field remains null. Each warning names the dialog and the node so the layout can be matched
    /// against these paths.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Panel_Award == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Panel_Award------ is null. ");
            m_Panel_Award = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_saodangliuguang == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : saodangliuguang------ is null. ");
            m_saodangliuguang = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Label_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Exp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Label_Exp------ is null. ");
            m_Label_Exp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Money == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Label_Money------ is null. ");
            m_Label_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Present == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Label_Present------ is null. ");
            m_Label_Present = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Over == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Label_Over------ is null. ");
            m_Label_Over = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Group_Item1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Group_Item1------ is null. ");
            m_Group_Item1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Button_Again == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Button_Again------ is null. ");
            m_Button_Again = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Over == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSweepProcess : Button_Over------ is null. ");
            m_Button_Over = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
    }



}
