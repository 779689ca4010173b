/*
 * Binds the arena panel's six buttons and five labels to fields during Init, and can patch gaps
 * afterwards. Each control is found by path, and a missing one is logged. When the UI manager's
 * ProtectionEnabled flag is on, HandleNullException fills every field that is still null with an
 * object requested from the UI manager by widget type name. Without that flag, controls that were
 * not found remain null after Init.
 */
using UnityEngine;
using Game.UI.UICommon;

        public class DlgRealArenaBehaviour : XUIPanel {
/// <summary>
/// All of these fields start null and get their values in Init, or in HandleNullException for ones
/// Init could not find.
/// </summary>
public IXUIButton						m_Button_Close;
public IXUIButton						m_Button_Add;
public IXUIButton						m_Button_Join1;
public IXUIButton						m_Button_Award;
public IXUIButton						m_Button_Join2;
public IXUIButton						m_Button_Rule;
public IXUILabel						m_Label_BattleLose;
public IXUILabel						m_Label_BattleWinRate;
public IXUILabel						m_Label_Time;
public IXUILabel						m_Label_BattleWin;
public IXUILabel						m_Label_Reply;
public override void Init(){
	base.Init();
	// Only Button_Close sits at the panel root. The other ten paths all go through Group_Show/, so
	// those ten depend on that group keeping its name in the UI resource.
	m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
	if( m_Button_Close == null ){
		Debug.Log("Button_Close is null!");
	}
	// A control that exists but does not implement the requested interface becomes null through
	// the as cast and is logged as missing.
	m_Button_Add = FindUIObject("Group_Show/Button_Add") as IXUIButton;
	if( m_Button_Add == null ){
		Debug.Log("Button_Add is null!");
	}
	m_Button_Join1 = FindUIObject("Group_Show/Button_Join1") as IXUIButton;
	if( m_Button_Join1 == null ){
		Debug.Log("Button_Join1 is null!");
	}
	m_Button_Award = FindUIObject("Group_Show/Button_Award") as IXUIButton;
	if( m_Button_Award == null ){
		Debug.Log("Button_Award is null!");
	}
	m_Button_Join2 = FindUIObject("Group_Show/Button_Join2") as IXUIButton;
	if( m_Button_Join2 == null ){
		Debug.Log("Button_Join2 is null!");
	}
	m_Button_Rule = FindUIObject("Group_Show/Button_Rule") as IXUIButton;
	if( m_Button_Rule == null ){
		Debug.Log("Button_Rule is null!");
	}
	m_Label_BattleLose = FindUIObject("Group_Show/Label_BattleLose") as IXUILabel;
	if( m_Label_BattleLose == null ){
		Debug.Log("Label_BattleLose is null!");
	}
	m_Label_BattleWinRate = FindUIObject("Group_Show/Label_BattleWinRate") as IXUILabel;
	if( m_Label_BattleWinRate == null ){
		Debug.Log("Label_BattleWinRate is null!");
	}
	m_Label_Time = FindUIObject("Group_Show/Label_Time") as IXUILabel;
	if( m_Label_Time == null ){
		Debug.Log("Label_Time is null!");
	}
	m_Label_BattleWin = FindUIObject("Group_Show/Label_BattleWin") as IXUILabel;
	if( m_Label_BattleWin == null ){
		Debug.Log("Label_BattleWin is null!");
	}
	m_Label_Reply = FindUIObject("Group_Show/Label_Reply") as IXUILabel;
	if( m_Label_Reply == null ){
		Debug.Log("Label_Reply is null!");
	}
	// The flag is read once, after all eleven lookups, so the patch step sees every field's final
	// state.
	if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) {  
		HandleNullException (); 
	}	
} 
/// <summary>
/// A field that already holds a control is skipped, so running this more than once only affects
/// fields still null. Each branch logs a warning naming the dialog and control before asking the UI
/// manager's GetComponent for an object by type name.
/// </summary>
public void HandleNullException(){
	if( m_Button_Close  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Button_Close------ is null. ");
		m_Button_Close  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_Add  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Button_Add------ is null. ");
		m_Button_Add  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_Join1  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Button_Join1------ is null. ");
		m_Button_Join1  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_Award  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Button_Award------ is null. ");
		m_Button_Award  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_Join2  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Button_Join2------ is null. ");
		m_Button_Join2  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_Rule  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Button_Rule------ is null. ");
		m_Button_Rule  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	// All five labels ask for the "XUILabel" type name, and all six buttons above ask for
	// "XUIButton".
	if( m_Label_BattleLose  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Label_BattleLose------ is null. ");
		m_Label_BattleLose  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if( m_Label_BattleWinRate  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Label_BattleWinRate------ is null. ");
		m_Label_BattleWinRate  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if( m_Label_Time  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Label_Time------ is null. ");
		m_Label_Time  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if( m_Label_BattleWin  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Label_BattleWin------ is null. ");
		m_Label_BattleWin  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if( m_Label_Reply  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArena : Label_Reply------ is null. ");
		m_Label_Reply  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	}
}
