/*
 * Binds the weekly sign-in dialog's two groups, its buttons, lists, labels, a checkmark sprite and
 * a progress bar to public fields when the panel initialises. Init resolves each widget by a
 * slash-separated path under either Group_SigninWeek or Group_SigninWeekAward and logs every
 * lookup that yields null. If the UI manager's protection flag is on, Init then calls
 * HandleNullException to fill each remaining null with a component the manager returns for the
 * matching type name. Code reading these fields depends on Init having run first; before that,
 * every field is null.
 */
using UnityEngine;

/// <summary>
/// Two groups split the widgets. Group_SigninWeek holds the Get button, the award button, a close
/// button, the item list, the tips, the level label and the progress bar. Group_SigninWeekAward
/// holds its own close button, the award list and a checkmark.
/// </summary>
public class DlgSignInWeekBehaviour : Game.UI.UICommon.XUIPanel
{
	public Game.UI.UICommon.IXUIGroup m_Group_SigninWeekAward;
	public Game.UI.UICommon.IXUIGroup m_Group_SigninWeek;
	/// <summary>
	/// There is one close button per group: Button_Close_1 belongs to the award group and
	/// Button_Close to the sign-in group, and each is resolved and replaced separately.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close_1;
	public Game.UI.UICommon.IXUIButton m_Button_Get;
	public Game.UI.UICommon.IXUIButton m_Button_SigninWeekAward;
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUISprite m_Checkmark2;
	public Game.UI.UICommon.IXUIList m_List_SigninWeekAward;
	/// <summary>
	/// Despite its group-style name, Group_Item is typed and fetched as a list, so a plain group at
	/// that path fails the cast and is logged as null.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_Group_Item;
	public Game.UI.UICommon.IXUILabel m_Label_Get;
	public Game.UI.UICommon.IXUILabel m_Label_SigninWeekAward;
	public Game.UI.UICommon.IXUILabel m_Label_SigninWeekTip;
	public Game.UI.UICommon.IXUILabel m_Label_Level;
	public Game.UI.UICommon.IXUILabel m_Label_SigninWeekTip_2;
	public Game.UI.UICommon.IXUIProgress m_Completeness;

	/// <summary>
	/// base.Init runs before the lookups, so whatever XUIPanel prepares is in place first. The
	/// order of the lookups themselves does not matter, because each writes only its own field.
	/// </summary>
	public override void Init()
    {
		base.Init();
		m_Group_SigninWeekAward = (FindUIObject("Group_SigninWeekAward") as Game.UI.UICommon.IXUIGroup);
		if (m_Group_SigninWeekAward == null)
        {
			Debug.Log("Group_SigninWeekAward is null!");
		}
		m_Group_SigninWeek = (FindUIObject("Group_SigninWeek") as Game.UI.UICommon.IXUIGroup);
		if (m_Group_SigninWeek == null)
        {
			Debug.Log("Group_SigninWeek is null!");
		}
		// The as cast yields null both when the path is absent and when the object found does not
		// implement the requested interface, and the log line below cannot tell the two apart.
		m_Button_Close_1 = (FindUIObject("Group_SigninWeekAward/Button_Close_1") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Close_1 == null)
        {
			Debug.Log("Button_Close_1 is null!");
		}
		m_Button_Get = (FindUIObject("Group_SigninWeek/Button_Get") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Get == null)
        {
			Debug.Log("Button_Get is null!");
		}
		m_Button_SigninWeekAward = (FindUIObject("Group_SigninWeek/Button_SigninWeekAward") as Game.UI.UICommon.IXUIButton);
		if (m_Button_SigninWeekAward == null)
        {
			Debug.Log("Button_SigninWeekAward is null!");
		}
		m_Button_Close = (FindUIObject("Group_SigninWeek/Button_Close") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Close == null)
        {
			Debug.Log("Button_Close is null!");
		}
		// This is the deepest path in the dialog. Renaming Checkbox_SigninWeekAward or Group_Scale
		// in the hierarchy breaks this lookup, even though neither is bound to a field.
		m_Checkmark2 = (FindUIObject("Group_SigninWeekAward/Checkbox_SigninWeekAward/Group_Scale/Checkmark2") as Game.UI.UICommon.IXUISprite);
		if (m_Checkmark2 == null)
        {
			Debug.Log("Checkmark2 is null!");
		}
		m_List_SigninWeekAward = (FindUIObject("Group_SigninWeekAward/List_SigninWeekAward") as Game.UI.UICommon.IXUIList);
		if (m_List_SigninWeekAward == null)
        {
			Debug.Log("List_SigninWeekAward is null!");
		}
		m_Group_Item = (FindUIObject("Group_SigninWeek/Group_Item") as Game.UI.UICommon.IXUIList);
		if (m_Group_Item == null)
        {
			Debug.Log("Group_Item is null!");
		}
		// Label_Get and Label_SigninWeekAward sit inside their buttons. Moving a button out of
		// Group_SigninWeek therefore breaks both the button lookup and its label lookup.
		m_Label_Get = (FindUIObject("Group_SigninWeek/Button_Get/Label_Get") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Get == null)
        {
			Debug.Log("Label_Get is null!");
		}
		m_Label_SigninWeekAward = (FindUIObject("Group_SigninWeek/Button_SigninWeekAward/Label_SigninWeekAward") as Game.UI.UICommon.IXUILabel);
		if (m_Label_SigninWeekAward == null)
        {
			Debug.Log("Label_SigninWeekAward is null!");
		}
		m_Label_SigninWeekTip = (FindUIObject("Group_SigninWeek/Label_SigninWeekTip") as Game.UI.UICommon.IXUILabel);
		if (m_Label_SigninWeekTip == null)
        {
			Debug.Log("Label_SigninWeekTip is null!");
		}
		m_Label_Level = (FindUIObject("Group_SigninWeek/Label_Level") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Level == null)
        {
			Debug.Log("Label_Level is null!");
		}
		m_Label_SigninWeekTip_2 = (FindUIObject("Group_SigninWeek/Label_SigninWeekTip_2") as Game.UI.UICommon.IXUILabel);
		if (m_Label_SigninWeekTip_2 == null)
        {
			Debug.Log("Label_SigninWeekTip_2 is null!");
		}
		m_Completeness = (FindUIObject("Group_SigninWeek/Completeness") as Game.UI.UICommon.IXUIProgress);
		if (m_Completeness == null)
        {
			Debug.Log("Completeness is null!");
		}
		// Protection is checked once, after all lookups. With it off, missing widgets stay null
		// and only the Debug.Log lines above report them.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Only null fields are touched, so the method can be called again without replacing widgets
	/// that were found. Each replacement is requested by a type name matching the field: XUIGroup,
	/// XUIButton, XUISprite, XUIList, XUILabel or XUIProgress. If the result does not implement the
	/// field's interface, the as cast leaves the field null after the warning.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_SigninWeekAward == null)
		{
			// Warnings carry the DlgSignInWeek tag and the widget name, so a mismatch can be
			// traced to this dialog and widget.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Group_SigninWeekAward------ is null. ");
			m_Group_SigninWeekAward = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Group_SigninWeek == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Group_SigninWeek------ is null. ");
			m_Group_SigninWeek = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Button_Close_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Button_Close_1------ is null. ");
			m_Button_Close_1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Get == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Button_Get------ is null. ");
			m_Button_Get = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_SigninWeekAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Button_SigninWeekAward------ is null. ");
			m_Button_SigninWeekAward = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Button_Close------ is null. ");
			m_Button_Close = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Checkmark2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Checkmark2------ is null. ");
			m_Checkmark2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_List_SigninWeekAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : List_SigninWeekAward------ is null. ");
			m_List_SigninWeekAward = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		// Group_Item takes an XUIList replacement, matching its declared list type rather than its
		// name.
		if (m_Group_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Group_Item------ is null. ");
			m_Group_Item = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		if (m_Label_Get == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Label_Get------ is null. ");
			m_Label_Get = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_SigninWeekAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Label_SigninWeekAward------ is null. ");
			m_Label_SigninWeekAward = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_SigninWeekTip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Label_SigninWeekTip------ is null. ");
			m_Label_SigninWeekTip = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Level == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Label_Level------ is null. ");
			m_Label_Level = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_SigninWeekTip_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Label_SigninWeekTip_2------ is null. ");
			m_Label_SigninWeekTip_2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		// This is the last slot. Any new field needs a lookup in Init and a block here, or it
		// stays null whatever the protection flag says.
		if (m_Completeness == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInWeek : Completeness------ is null. ");
			m_Completeness = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as Game.UI.UICommon.IXUIProgress);
		}
	}
}
