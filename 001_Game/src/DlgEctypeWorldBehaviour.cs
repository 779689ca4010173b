/*
 * Binds the world dungeon map panel's widgets to typed fields by slash-separated path, casting
 * each to the expected UI interface and logging any that come back null. The three Ectype groups
 * each hold one List_Pass list whose path repeats the group's number. The chest group and the
 * current-star label are children of the Checkbox_Box path. Once all lookups are done, the
 * UIManager singleton's protection flag decides whether HandleNullException fills the remaining
 * null fields with placeholders taken from that singleton by kind name.
 */
using UnityEngine;
public class DlgEctypeWorldBehaviour : Game.UI.UICommon.XUIPanel 
{
	/// <summary>
	/// Three stage pages, fixed as separate fields. A fourth page would need its own group field,
	/// its own list field, and matching lines in both methods.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Ectype01;
	public Game.UI.UICommon.IXUIGroup m_Ectype02;
	public Game.UI.UICommon.IXUIGroup m_Ectype03;
	public Game.UI.UICommon.IXUIGroup m_baoxiang;
	public Game.UI.UICommon.IXUIList m_List_Pass01;
	public Game.UI.UICommon.IXUIList m_List_Pass02;
	public Game.UI.UICommon.IXUIList m_List_Pass03;
	public Game.UI.UICommon.IXUILabel m_Label_Gold;
	public Game.UI.UICommon.IXUILabel m_Label_NowStar;
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_Left;
	public Game.UI.UICommon.IXUIButton m_Button_Right;
	/// <summary>
	/// AnchorLeft/Checkbox_Box is also the path prefix of baoxiang and Label_NowStar, so moving or
	/// renaming it in the prefab breaks three lookups together.
	/// </summary>
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Box;
	public Game.UI.UICommon.IXUISprite m_Sprite_Open;
	/// <summary>
	/// Runs base.Init first, then one lookup per field in declaration order. Each failure is only
	/// logged, so a missing widget never stops the remaining lookups.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Ectype01 = (FindUIObject("Panel_Ectype/Ectype01") as Game.UI.UICommon.IXUIGroup);
		if (m_Ectype01 == null)
		{
			Debug.Log("Ectype01 is null!");
		}
		m_Ectype02 = (FindUIObject("Panel_Ectype/Ectype02") as Game.UI.UICommon.IXUIGroup);
		if (m_Ectype02 == null)
		{
			Debug.Log("Ectype02 is null!");
		}
		m_Ectype03 = (FindUIObject("Panel_Ectype/Ectype03") as Game.UI.UICommon.IXUIGroup);
		if (m_Ectype03 == null)
		{
			Debug.Log("Ectype03 is null!");
		}
		m_baoxiang = (FindUIObject("AnchorLeft/Checkbox_Box/baoxiang") as Game.UI.UICommon.IXUIGroup);
		if (m_baoxiang == null)
		{
			Debug.Log("baoxiang is null!");
		}
		// Each list path nests under the matching Ectype group bound above, so renaming a group
		// breaks both its own lookup and its list's.
		m_List_Pass01 = (FindUIObject("Panel_Ectype/Ectype01/List_Pass01") as Game.UI.UICommon.IXUIList);
		if (m_List_Pass01 == null)
		{
			Debug.Log("List_Pass01 is null!");
		}
		m_List_Pass02 = (FindUIObject("Panel_Ectype/Ectype02/List_Pass02") as Game.UI.UICommon.IXUIList);
		if (m_List_Pass02 == null)
		{
			Debug.Log("List_Pass02 is null!");
		}
		m_List_Pass03 = (FindUIObject("Panel_Ectype/Ectype03/List_Pass03") as Game.UI.UICommon.IXUIList);
		if (m_List_Pass03 == null)
		{
			Debug.Log("List_Pass03 is null!");
		}
		m_Label_Gold = (FindUIObject("AnchorRight/Label_Gold") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Gold == null)
		{
			Debug.Log("Label_Gold is null!");
		}
		m_Label_NowStar = (FindUIObject("AnchorLeft/Checkbox_Box/Label_NowStar") as Game.UI.UICommon.IXUILabel);
		if (m_Label_NowStar == null)
		{
			Debug.Log("Label_NowStar is null!");
		}
		m_Button_Close = (FindUIObject("AnchorRight/Button_Close") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		// The left and right paging buttons sit under AnchorLeft, while Close and the gold label
		// sit under AnchorRight.
		m_Button_Left = (FindUIObject("AnchorLeft/Button_Left") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Left == null)
		{
			Debug.Log("Button_Left is null!");
		}
		m_Button_Right = (FindUIObject("AnchorLeft/Button_Right") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Right == null)
		{
			Debug.Log("Button_Right is null!");
		}
		m_Checkbox_Box = (FindUIObject("AnchorLeft/Checkbox_Box") as Game.UI.UICommon.IXUICheckBox);
		if (m_Checkbox_Box == null)
		{
			Debug.Log("Checkbox_Box is null!");
		}
		m_Sprite_Open = (FindUIObject("AnchorLeft/Sprite_Open") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_Open == null)
		{
			Debug.Log("Sprite_Open is null!");
		}
		// Runs only after every field has had its lookup; with protection off, null fields stay
		// null.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Replaces only fields that are still null, in declaration order, with one warning per
	/// replacement. A placeholder lookup that fails leaves the field null, and nothing tries again.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Ectype01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Ectype01------ is null. ");
			m_Ectype01 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Ectype02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Ectype02------ is null. ");
			m_Ectype02 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Ectype03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Ectype03------ is null. ");
			m_Ectype03 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_baoxiang == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : baoxiang------ is null. ");
			m_baoxiang = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_List_Pass01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : List_Pass01------ is null. ");
			m_List_Pass01 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		if (m_List_Pass02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : List_Pass02------ is null. ");
			m_List_Pass02 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		if (m_List_Pass03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : List_Pass03------ is null. ");
			m_List_Pass03 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		if (m_Label_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Label_Gold------ is null. ");
			m_Label_Gold = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_NowStar == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Label_NowStar------ is null. ");
			m_Label_NowStar = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Button_Close------ is null. ");
			m_Button_Close = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Button_Left------ is null. ");
			m_Button_Left = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Button_Right------ is null. ");
			m_Button_Right = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Checkbox_Box == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Checkbox_Box------ is null. ");
			// Checkbox_Box is the only field resolved under XUICheckBox. Each other kind name here
			// is shared by several fields, which all get the identical call.
			m_Checkbox_Box = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
		}
		if (m_Sprite_Open == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWorld : Sprite_Open------ is null. ");
			m_Sprite_Open = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
	}
}
