/*
 * Looks up the ten widgets of the free-talk dialog by child path under this panel's transform and
 * stores each one as a UI interface in a public field, which DlgFreeTalk then drives. Init runs
 * the lookups in a fixed order, logging each one it cannot find and leaving that field null. Only
 * after every lookup does it check the UIFactory's IsHideUITest. When that is true,
 * HandleNullException walks the same fields and gives any that are still null the object
 * SetNullUIObject returns for the matching type name.
 */
using Game.UI;
using UnityEngine;
using Core;
using Platform;




public class DlgFreeTalkBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// These fields are public because DlgFreeTalk reads them through its _uis reference; each
	/// stays null until Init runs.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Script;
	public Game.UI.UICommon.IXUILabel m_Label_NpcTalkLeft;
	public Game.UI.UICommon.IXUILabel m_Label_NpcTalkRight;
	public Game.UI.UICommon.IXUILabel m_Label_NpcNameLeft;
	public Game.UI.UICommon.IXUILabel m_Label_NpcNameRight;
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIList m_List_Script;
	/// <summary>
	/// The two head widgets are typed IXUIPicture because DlgFreeTalk calls SetTexture and Clear on
	/// them through that interface.
	/// </summary>
	public Game.UI.UICommon.IXUIPicture m_Sprite_HeadLeft;
	public Game.UI.UICommon.IXUIPicture m_Sprite_HeadRight;
	public Game.UI.UICommon.IXUISprite m_Sprite_BGStretch;

	public override void Init()
	{
		base.Init();
		// FindChild yields null when no child matches the path, so the check guards GetComponent.
		// The 'as' cast also yields null when the component found does not implement IXUIGroup.
		Transform trans0= transform.FindChild("Script");		
		if (null != trans0)
		{
			m_Script = trans0.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		// A miss is only logged here. The field stays null unless HandleNullException later runs
		// and replaces it.
		if (m_Script == null) {
			Debug.Log("Script is null!");
		}

		Transform trans1= transform.FindChild("Label_NpcTalkLeft");		
		if (null != trans1)
		{
			m_Label_NpcTalkLeft = trans1.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_NpcTalkLeft == null) {
			Debug.Log("Label_NpcTalkLeft is null!");
		}

		Transform trans2= transform.FindChild("Label_NpcTalkRight");		
		if (null != trans2)
		{
			m_Label_NpcTalkRight = trans2.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_NpcTalkRight == null) {
			Debug.Log("Label_NpcTalkRight is null!");
		}

		// A path with a slash reaches a nested child: the left name label sits under NpcLeft, and
		// so does Sprite_HeadLeft further down.
		Transform trans3= transform.FindChild("NpcLeft/Label_NpcNameLeft");		
		if (null != trans3)
		{
			m_Label_NpcNameLeft = trans3.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_NpcNameLeft == null) {
			Debug.Log("Label_NpcNameLeft is null!");
		}

		Transform trans4= transform.FindChild("NpcRight/Label_NpcNameRight");		
		if (null != trans4)
		{
			m_Label_NpcNameRight = trans4.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_NpcNameRight == null) {
			Debug.Log("Label_NpcNameRight is null!");
		}

		Transform trans5= transform.FindChild("Button_Close");		
		if (null != trans5)
		{
			m_Button_Close = trans5.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Close == null) {
			Debug.Log("Button_Close is null!");
		}

		// The list sits two levels below Script, at Script/Panel/List_Script, and is looked up
		// from this panel's transform by its full path, not through m_Script.
		Transform trans6= transform.FindChild("Script/Panel/List_Script");		
		if (null != trans6)
		{
			m_List_Script = trans6.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_List_Script == null) {
			Debug.Log("List_Script is null!");
		}

		Transform trans7= transform.FindChild("NpcLeft/Sprite_HeadLeft");		
		if (null != trans7)
		{
			m_Sprite_HeadLeft = trans7.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Sprite_HeadLeft == null) {
			Debug.Log("Sprite_HeadLeft is null!");
		}

		Transform trans8= transform.FindChild("NpcRight/Sprite_HeadRight");		
		if (null != trans8)
		{
			m_Sprite_HeadRight = trans8.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Sprite_HeadRight == null) {
			Debug.Log("Sprite_HeadRight is null!");
		}

		Transform trans9= transform.FindChild("Sprite_BGStretch");		
		if (null != trans9)
		{
			m_Sprite_BGStretch = trans9.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_BGStretch == null) {
			Debug.Log("Sprite_BGStretch is null!");
		}

		// This check comes after all ten lookups, so HandleNullException sees every field in its
		// final state.
		if (ServiceLocator<UIFactory>.GetInstance().IsHideUITest())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Each block pairs a field with the same component type name Init used for it: XUILabel for
	/// labels, XUIPicture for heads, and so on. Fields that are already set are left as they are.
	/// </summary>
	public void HandleNullException()
	{
		// The warning names both the dialog and the child, so one log line shows which node was
		// absent.
		if (m_Script == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Script------ is null. ");
			m_Script = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}

		if (m_Label_NpcTalkLeft == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Label_NpcTalkLeft------ is null. ");
			m_Label_NpcTalkLeft = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if (m_Label_NpcTalkRight == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Label_NpcTalkRight------ is null. ");
			m_Label_NpcTalkRight = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if (m_Label_NpcNameLeft == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Label_NpcNameLeft------ is null. ");
			m_Label_NpcNameLeft = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if (m_Label_NpcNameRight == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Label_NpcNameRight------ is null. ");
			m_Label_NpcNameRight = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if (m_Button_Close == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

		if (m_List_Script == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : List_Script------ is null. ");
			m_List_Script = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIList") as Game.UI.UICommon.IXUIList;
		}

		if (m_Sprite_HeadLeft == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Sprite_HeadLeft------ is null. ");
			m_Sprite_HeadLeft = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}

		if (m_Sprite_HeadRight == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Sprite_HeadRight------ is null. ");
			m_Sprite_HeadRight = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}

		if (m_Sprite_BGStretch == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFreeTalk : Sprite_BGStretch------ is null. ");
			m_Sprite_BGStretch = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUISprite") as Game.UI.UICommon.IXUISprite;
		}

	}

}
