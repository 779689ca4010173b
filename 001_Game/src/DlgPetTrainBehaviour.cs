/*
 * Binds the pet-training panel's buttons, labels, group and lists to fields when the panel is
 * initialised, then optionally patches the ones that could not be bound. Init looks up each
 * control by a slash-separated path and logs a message for any that comes back null. Only if the
 * UI manager's ProtectionEnabled flag is set does it then call HandleNullException, which fills
 * each still-null field with an object the UI manager hands back for the widget's type name. With
 * protection off, any control that was not found stays null after Init.
 */
using UnityEngine;
using Game.UI.UICommon;

        public class DlgPetTrainBehaviour : XUIPanel {
/// <summary>
/// Each of these public fields is null until Init runs; code that reads them has to wait until Init
/// has assigned them.
/// </summary>
public IXUIButton						m_Button_Close;
public IXUIButton						m_Button_Add;
public IXUIButton						m_Button_PetHunting;
public IXUIButton						m_Button_Sweep;
public IXUIGroup						m_Group_PetHunting;
public IXUILabel						m_Label_Lock;
public IXUILabel						m_Label_HuntingNum01;
public IXUILabel						m_Label_HuntingNum;
public IXUILabel						m_Label_Gold;
public IXUIList							m_List_Boss;
public IXUIList							m_List_EquipIcon;
public override void Init(){
	base.Init();
	// A path with no prefix is looked up directly under the panel. Paths starting with
	// Group_PetHunting/ address children of that group, so renaming the group in the UI resource
	// leaves all eight of those child fields null.
	m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
	if( m_Button_Close == null ){
		Debug.Log("Button_Close is null!");
	}
	// The as cast gives null when the found object does not implement the interface, so a widget
	// of the wrong type is logged the same way as a missing one.
	m_Button_Add = FindUIObject("Group_PetHunting/Button_Add") as IXUIButton;
	if( m_Button_Add == null ){
		Debug.Log("Button_Add is null!");
	}
	m_Button_PetHunting = FindUIObject("Group_PetHunting/Button_PetHunting") as IXUIButton;
	if( m_Button_PetHunting == null ){
		Debug.Log("Button_PetHunting is null!");
	}
	m_Button_Sweep = FindUIObject("Group_PetHunting/Button_Sweep") as IXUIButton;
	if( m_Button_Sweep == null ){
		Debug.Log("Button_Sweep is null!");
	}
	m_Group_PetHunting = FindUIObject("Group_PetHunting") as IXUIGroup;
	if( m_Group_PetHunting == null ){
		Debug.Log("Group_PetHunting is null!");
	}
	m_Label_Lock = FindUIObject("Group_PetHunting/Label_Lock") as IXUILabel;
	if( m_Label_Lock == null ){
		Debug.Log("Label_Lock is null!");
	}
	m_Label_HuntingNum01 = FindUIObject("Group_PetHunting/Label_HuntingNum01") as IXUILabel;
	if( m_Label_HuntingNum01 == null ){
		Debug.Log("Label_HuntingNum01 is null!");
	}
	m_Label_HuntingNum = FindUIObject("Group_PetHunting/Label_HuntingNum") as IXUILabel;
	if( m_Label_HuntingNum == null ){
		Debug.Log("Label_HuntingNum is null!");
	}
	m_Label_Gold = FindUIObject("Label_Gold") as IXUILabel;
	if( m_Label_Gold == null ){
		Debug.Log("Label_Gold is null!");
	}
	m_List_Boss = FindUIObject("Group_PetHunting/List_Boss") as IXUIList;
	if( m_List_Boss == null ){
		Debug.Log("List_Boss is null!");
	}
	m_List_EquipIcon = FindUIObject("Group_PetHunting/List_EquipIcon") as IXUIList;
	if( m_List_EquipIcon == null ){
		Debug.Log("List_EquipIcon is null!");
	}
	// This check runs after every lookup, so HandleNullException sees each field's final state.
	// The Debug.Log calls above only report a missing control; they never assign anything.
	if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) {  
		HandleNullException (); 
	}	
} 
/// <summary>
/// Each branch acts only on a field that is still null, so controls that Init bound are never
/// replaced, and calling this again changes nothing already set. The replacement comes from the UI
/// manager's GetComponent, asked for by widget type name ("XUIButton", "XUIGroup", "XUILabel" or
/// "XUIList"). It is cast with as, so the field stays null if the returned object is not of that
/// interface.
/// </summary>
public void HandleNullException(){
	if( m_Button_Close  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Button_Close------ is null. ");
		m_Button_Close  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_Add  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Button_Add------ is null. ");
		m_Button_Add  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_PetHunting  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Button_PetHunting------ is null. ");
		m_Button_PetHunting  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Button_Sweep  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Button_Sweep------ is null. ");
		m_Button_Sweep  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if( m_Group_PetHunting  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Group_PetHunting------ is null. ");
		m_Group_PetHunting  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
	}
	if( m_Label_Lock  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Label_Lock------ is null. ");
		m_Label_Lock  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if( m_Label_HuntingNum01  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Label_HuntingNum01------ is null. ");
		m_Label_HuntingNum01  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if( m_Label_HuntingNum  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Label_HuntingNum------ is null. ");
		m_Label_HuntingNum  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if( m_Label_Gold  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : Label_Gold------ is null. ");
		m_Label_Gold  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	// Both lists ask for the same "XUIList" type name, just as all four buttons share "XUIButton".
	if( m_List_Boss  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : List_Boss------ is null. ");
		m_List_Boss  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
	}
	if( m_List_EquipIcon  == null ) {
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTrain : List_EquipIcon------ is null. ");
		m_List_EquipIcon  = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
	}
	}
}
