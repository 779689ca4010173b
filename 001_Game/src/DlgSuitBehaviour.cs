/*
 * Looks up the suit dialog's groups and labels by hierarchy path when the panel initialises, and
 * keeps them in public fields for other code to fill in. Init runs the base initialisation, then
 * resolves each field in turn and logs every one that comes back null. Only after all lookups, and
 * only when the UI manager's protection flag is set, does HandleNullException fill each remaining
 * null with a component the manager returns for the matching type name. Fields left null without
 * protection throw on first member access.
 */
using UnityEngine;

/// <summary>
/// Two label blocks are bound. The unsuffixed Property labels are looked up under Function1 and the
/// _Next labels under Function2. The three Part labels without a suffix are looked up at the panel
/// root rather than inside either group.
/// </summary>
public class DlgSuitBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// The groups have no lookups of their own below them here. Function1 and Function2 also serve
	/// as path prefixes for the label lookups, so renaming either in the hierarchy means changing
	/// those path strings too.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Function1;
	public Game.UI.UICommon.IXUIGroup m_FunctionSp1;
	public Game.UI.UICommon.IXUIGroup m_FunctionSp2;
	public Game.UI.UICommon.IXUIGroup m_Function2;
	public Game.UI.UICommon.IXUILabel m_Label_PropertyTitle;
	public Game.UI.UICommon.IXUILabel m_Label_PropertyLeft;
	public Game.UI.UICommon.IXUILabel m_Label_PropertyRight;
	public Game.UI.UICommon.IXUILabel m_Label_PartTitle_Next;
	public Game.UI.UICommon.IXUILabel m_Label_PropertyLeft_Next;
	public Game.UI.UICommon.IXUILabel m_Label_PropertyRight_Next;
	public Game.UI.UICommon.IXUILabel m_Label_PropertyTitle_Next;
	public Game.UI.UICommon.IXUILabel m_Label_PartLeft;
	public Game.UI.UICommon.IXUILabel m_Label_PartRight;
	public Game.UI.UICommon.IXUILabel m_Label_PartTitle;

	/// <summary>
	/// base.Init runs before any lookup, so whatever the panel sets up there is in place when
	/// FindUIObject is called.
	/// </summary>
	public override void Init()
    {
		base.Init();
		// The as cast turns both a missing path and an object of another type into null, so this
		// log line cannot tell which of the two happened.
		m_Function1 = (FindUIObject("Function1") as Game.UI.UICommon.IXUIGroup);
		if (m_Function1 == null)
        {
			Debug.Log("Function1 is null!");
		}
		m_FunctionSp1 = (FindUIObject("FunctionSp1") as Game.UI.UICommon.IXUIGroup);
		if (m_FunctionSp1 == null)
        {
			Debug.Log("FunctionSp1 is null!");
		}
		m_FunctionSp2 = (FindUIObject("FunctionSp2") as Game.UI.UICommon.IXUIGroup);
		if (m_FunctionSp2 == null)
        {
			Debug.Log("FunctionSp2 is null!");
		}
		m_Function2 = (FindUIObject("Function2") as Game.UI.UICommon.IXUIGroup);
		if (m_Function2 == null)
        {
			Debug.Log("Function2 is null!");
		}
		// Child paths are slash-separated, so Function1/Label_PropertyTitle only resolves while
		// the label keeps that name under Function1.
		m_Label_PropertyTitle = (FindUIObject("Function1/Label_PropertyTitle") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PropertyTitle == null)
        {
			Debug.Log("Label_PropertyTitle is null!");
		}
		m_Label_PropertyLeft = (FindUIObject("Function1/Label_PropertyLeft") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PropertyLeft == null)
        {
			Debug.Log("Label_PropertyLeft is null!");
		}
		m_Label_PropertyRight = (FindUIObject("Function1/Label_PropertyRight") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PropertyRight == null)
        {
			Debug.Log("Label_PropertyRight is null!");
		}
		// Label_PartTitle_Next is searched under Function2, whereas Label_PartTitle below is
		// searched at the root. The two lookups are independent, and either may fail alone.
		m_Label_PartTitle_Next = (FindUIObject("Function2/Label_PartTitle_Next") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PartTitle_Next == null)
        {
			Debug.Log("Label_PartTitle_Next is null!");
		}
		m_Label_PropertyLeft_Next = (FindUIObject("Function2/Label_PropertyLeft_Next") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PropertyLeft_Next == null)
        {
			Debug.Log("Label_PropertyLeft_Next is null!");
		}
		m_Label_PropertyRight_Next = (FindUIObject("Function2/Label_PropertyRight_Next") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PropertyRight_Next == null)
        {
			Debug.Log("Label_PropertyRight_Next is null!");
		}
		m_Label_PropertyTitle_Next = (FindUIObject("Function2/Label_PropertyTitle_Next") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PropertyTitle_Next == null)
        {
			Debug.Log("Label_PropertyTitle_Next is null!");
		}
		m_Label_PartLeft = (FindUIObject("Label_PartLeft") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PartLeft == null)
        {
			Debug.Log("Label_PartLeft is null!");
		}
		m_Label_PartRight = (FindUIObject("Label_PartRight") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PartRight == null)
        {
			Debug.Log("Label_PartRight is null!");
		}
		m_Label_PartTitle = (FindUIObject("Label_PartTitle") as Game.UI.UICommon.IXUILabel);
		if (m_Label_PartTitle == null)
        {
			Debug.Log("Label_PartTitle is null!");
		}
		// Replacement runs only after every lookup, so each field is checked once in its final
		// state. With protection off, nulls stay, and the Debug.Log lines above are the only
		// signal.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Fields that already hold an object are left untouched, so calling this again only fills
	/// slots that are still null. Each missing group gets the manager's XUIGroup component and each
	/// missing label gets its XUILabel component, requested by type name and cast to the interface.
	/// If that call yields nothing of the interface type, the field stays null despite the warning.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Function1 == null)
		{
			// Warnings use LogWarning, unlike the plain Log in Init, and carry the DlgSuit tag and
			// the widget name so a mismatch can be traced to this dialog.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Function1------ is null. ");
			m_Function1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_FunctionSp1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : FunctionSp1------ is null. ");
			m_FunctionSp1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_FunctionSp2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : FunctionSp2------ is null. ");
			m_FunctionSp2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Function2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Function2------ is null. ");
			m_Function2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		// From here on every field is a label, so each uses the XUILabel type name. A new label
		// field needs its own block here as well as its lookup in Init.
		if (m_Label_PropertyTitle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PropertyTitle------ is null. ");
			m_Label_PropertyTitle = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PropertyLeft == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PropertyLeft------ is null. ");
			m_Label_PropertyLeft = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PropertyRight == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PropertyRight------ is null. ");
			m_Label_PropertyRight = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PartTitle_Next == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PartTitle_Next------ is null. ");
			m_Label_PartTitle_Next = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PropertyLeft_Next == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PropertyLeft_Next------ is null. ");
			m_Label_PropertyLeft_Next = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PropertyRight_Next == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PropertyRight_Next------ is null. ");
			m_Label_PropertyRight_Next = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PropertyTitle_Next == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PropertyTitle_Next------ is null. ");
			m_Label_PropertyTitle_Next = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PartLeft == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PartLeft------ is null. ");
			m_Label_PartLeft = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_PartRight == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PartRight------ is null. ");
			m_Label_PartRight = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		// This is the last slot. A field added to the class needs both a lookup in Init and a
		// block here, or it stays null whatever the protection flag says.
		if (m_Label_PartTitle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSuit : Label_PartTitle------ is null. ");
			m_Label_PartTitle = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
	}
}
