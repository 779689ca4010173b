/*
 * Binds the equipment star-raising panel's widgets to typed fields. Each widget is looked up by
 * its slash-separated path and cast to the UI interface it is expected to have. Init does all
 * lookups in one pass and logs each one that comes back null, whether nothing was found or the
 * object found does not implement the cast interface. Only after every lookup has run, and only
 * when the UIManager singleton reports protection enabled, HandleNullException fills each
 * still-null field with a component of the matching kind taken from that singleton. Code that
 * reads these public fields after Init may get the real widget, a placeholder, or null when
 * protection is off.
 */
using UnityEngine;
/// <summary>
/// Overrides Init from XUIPanel; all widget state is held in the public fields below, which stay
/// null until Init runs.
/// </summary>
public class DlgEquipRisingStarBehaviour : Game.UI.UICommon.XUIPanel 
{
	/// <summary>
	/// Group at Group_Star, the path parent of the eight star icon sprites and of the StarNum label
	/// bound further down.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_Star;
	/// <summary>
	/// Sprite2 and Sprite1 sit under the Present currency entry beside Label_Present. They are
	/// bound as groups rather than sprites, so their placeholders are also fetched under the
	/// XUIGroup name.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Sprite2;
	public Game.UI.UICommon.IXUIGroup m_Sprite1;
	public Game.UI.UICommon.IXUIGroup m_Panel_Label_Date;
	public Game.UI.UICommon.IXUIGroup m_Qianghua_Effeft;
	/// <summary>
	/// Eight star icon slots, each with its own fixed path under Group_Star/List_Star. The count is
	/// set by these fields, so adding a slot needs a new field, a new lookup in Init and a new
	/// branch in HandleNullException.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG1;
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG2;
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG3;
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG4;
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG5;
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG6;
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG7;
	public Game.UI.UICommon.IXUISprite m_Sprite_IconG8;
	public Game.UI.UICommon.IXUILabel m_StarNum;
	public Game.UI.UICommon.IXUILabel m_Label_Money;
	public Game.UI.UICommon.IXUILabel m_Label_Stone;
	public Game.UI.UICommon.IXUILabel m_Label_Present;
	/// <summary>
	/// Both labels come from Group_Right/Equip_Value, the same parent as Panel_Label_Date and its
	/// three Label_Date children.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Fighting1;
	public Game.UI.UICommon.IXUILabel m_Fighting2;
	public Game.UI.UICommon.IXUILabel m_Label_Date1;
	public Game.UI.UICommon.IXUILabel m_Label_Date2;
	public Game.UI.UICommon.IXUILabel m_Label_Date3;
	public Game.UI.UICommon.IXUILabel m_LabelInfoEx;
	public Game.UI.UICommon.IXUILabel m_Label_SucProDes;
	/// <summary>
	/// Label_Completeness and the Completeness progress bar are looked up by a single-segment path,
	/// unlike the widgets nested under Group_Right.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Completeness;
	/// <summary>
	/// Two separate confirm buttons; this class only binds them and attaches no click handlers.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Ok;
	public Game.UI.UICommon.IXUIButton m_Button_Ok10;
	public Game.UI.UICommon.IXUIList m_Item_Drag;
	public Game.UI.UICommon.IXUIProgress m_Completeness;
	/// <summary>
	/// Calls base.Init before any lookup, then resolves every field once, in declaration order. A
	/// failure only logs, so Init never stops early and a missing widget leaves its field null.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// The as cast turns a wrong-typed result into null, so a widget that exists but has a
		// different component kind is logged exactly like a missing one.
		m_Group_Star = (FindUIObject("Group_Star") as Game.UI.UICommon.IXUIGroup);
		if (m_Group_Star == null)
		{
			Debug.Log("Group_Star is null!");
		}
		m_Sprite2 = (FindUIObject("Group_Right/Currency/Present/Sprite2") as Game.UI.UICommon.IXUIGroup);
		if (m_Sprite2 == null)
		{
			Debug.Log("Sprite2 is null!");
		}
		m_Sprite1 = (FindUIObject("Group_Right/Currency/Present/Sprite1") as Game.UI.UICommon.IXUIGroup);
		if (m_Sprite1 == null)
		{
			Debug.Log("Sprite1 is null!");
		}
		m_Panel_Label_Date = (FindUIObject("Group_Right/Equip_Value/Panel_Label_Date") as Game.UI.UICommon.IXUIGroup);
		if (m_Panel_Label_Date == null)
		{
			Debug.Log("Panel_Label_Date is null!");
		}
		m_Qianghua_Effeft = (FindUIObject("Qianghua_Effeft") as Game.UI.UICommon.IXUIGroup);
		if (m_Qianghua_Effeft == null)
		{
			Debug.Log("Qianghua_Effeft is null!");
		}
		// The eight icon paths differ only in their final digit. Renaming List_Star or Group_Star
		// in the prefab breaks all eight lookups at once.
		m_Sprite_IconG1 = (FindUIObject("Group_Star/List_Star/Sprite_IconG1") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG1 == null)
		{
			Debug.Log("Sprite_IconG1 is null!");
		}
		m_Sprite_IconG2 = (FindUIObject("Group_Star/List_Star/Sprite_IconG2") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG2 == null)
		{
			Debug.Log("Sprite_IconG2 is null!");
		}
		m_Sprite_IconG3 = (FindUIObject("Group_Star/List_Star/Sprite_IconG3") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG3 == null)
		{
			Debug.Log("Sprite_IconG3 is null!");
		}
		m_Sprite_IconG4 = (FindUIObject("Group_Star/List_Star/Sprite_IconG4") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG4 == null)
		{
			Debug.Log("Sprite_IconG4 is null!");
		}
		m_Sprite_IconG5 = (FindUIObject("Group_Star/List_Star/Sprite_IconG5") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG5 == null)
		{
			Debug.Log("Sprite_IconG5 is null!");
		}
		m_Sprite_IconG6 = (FindUIObject("Group_Star/List_Star/Sprite_IconG6") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG6 == null)
		{
			Debug.Log("Sprite_IconG6 is null!");
		}
		m_Sprite_IconG7 = (FindUIObject("Group_Star/List_Star/Sprite_IconG7") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG7 == null)
		{
			Debug.Log("Sprite_IconG7 is null!");
		}
		m_Sprite_IconG8 = (FindUIObject("Group_Star/List_Star/Sprite_IconG8") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_IconG8 == null)
		{
			Debug.Log("Sprite_IconG8 is null!");
		}
		m_StarNum = (FindUIObject("Group_Star/StarNum") as Game.UI.UICommon.IXUILabel);
		if (m_StarNum == null)
		{
			Debug.Log("StarNum is null!");
		}
		m_Label_Money = (FindUIObject("Group_Right/Currency/Money/Label_Money") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Money == null)
		{
			Debug.Log("Label_Money is null!");
		}
		m_Label_Stone = (FindUIObject("Group_Right/Currency/Stone/Label_Stone") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Stone == null)
		{
			Debug.Log("Label_Stone is null!");
		}
		m_Label_Present = (FindUIObject("Group_Right/Currency/Present/Label_Present") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Present == null)
		{
			Debug.Log("Label_Present is null!");
		}
		m_Fighting1 = (FindUIObject("Group_Right/Equip_Value/Fighting1") as Game.UI.UICommon.IXUILabel);
		if (m_Fighting1 == null)
		{
			Debug.Log("Fighting1 is null!");
		}
		m_Fighting2 = (FindUIObject("Group_Right/Equip_Value/Fighting2") as Game.UI.UICommon.IXUILabel);
		if (m_Fighting2 == null)
		{
			Debug.Log("Fighting2 is null!");
		}
		// The three date labels sit inside Panel_Label_Date, which is itself bound above as a
		// group.
		m_Label_Date1 = (FindUIObject("Group_Right/Equip_Value/Panel_Label_Date/Label_Date1") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Date1 == null)
		{
			Debug.Log("Label_Date1 is null!");
		}
		m_Label_Date2 = (FindUIObject("Group_Right/Equip_Value/Panel_Label_Date/Label_Date2") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Date2 == null)
		{
			Debug.Log("Label_Date2 is null!");
		}
		m_Label_Date3 = (FindUIObject("Group_Right/Equip_Value/Panel_Label_Date/Label_Date3") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Date3 == null)
		{
			Debug.Log("Label_Date3 is null!");
		}
		m_LabelInfoEx = (FindUIObject("Group_Right/LabelInfoEx") as Game.UI.UICommon.IXUILabel);
		if (m_LabelInfoEx == null)
		{
			Debug.Log("LabelInfoEx is null!");
		}
		// Label_SucProDes is the only widget bound from the Equip_Sucpro branch.
		m_Label_SucProDes = (FindUIObject("Group_Right/Equip_Sucpro/Label_SucProDes") as Game.UI.UICommon.IXUILabel);
		if (m_Label_SucProDes == null)
		{
			Debug.Log("Label_SucProDes is null!");
		}
		// If Label_Completeness is missing, the field stays null here; only the protection branch
		// at the end of Init can replace it.
		m_Label_Completeness = (FindUIObject("Label_Completeness") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Completeness == null)
		{
			Debug.Log("Label_Completeness is null!");
		}
		m_Button_Ok = (FindUIObject("Group_Right/Button_Ok") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Ok == null)
		{
			Debug.Log("Button_Ok is null!");
		}
		m_Button_Ok10 = (FindUIObject("Group_Right/Button_Ok10") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Ok10 == null)
		{
			Debug.Log("Button_Ok10 is null!");
		}
		// Item_Drag is the only list in this panel and lives under Group_Left. The currency, value
		// and button widgets all sit under Group_Right.
		m_Item_Drag = (FindUIObject("Group_Left/Item_Drag") as Game.UI.UICommon.IXUIList);
		if (m_Item_Drag == null)
		{
			Debug.Log("Item_Drag is null!");
		}
		m_Completeness = (FindUIObject("Completeness") as Game.UI.UICommon.IXUIProgress);
		if (m_Completeness == null)
		{
			Debug.Log("Completeness is null!");
		}
		// Checked once, after every lookup, so HandleNullException sees the final result of each.
		// With protection off, any null field stays null and later callers must cope with it.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Walks the same fields in the same order and replaces only those still null. A real widget
	/// found by Init is never overwritten, and calling this again changes nothing once every field
	/// is set. Each replacement logs a warning naming the panel and the widget. If the singleton's
	/// GetComponent yields nothing of the right interface, the field remains null.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_Star == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Group_Star------ is null. ");
			// Every missing group field is filled by this identical call, so several missing
			// groups can end up referring to one placeholder object.
			m_Group_Star = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Sprite2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite2------ is null. ");
			m_Sprite2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Sprite1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite1------ is null. ");
			m_Sprite1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Panel_Label_Date == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Panel_Label_Date------ is null. ");
			m_Panel_Label_Date = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Qianghua_Effeft == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Qianghua_Effeft------ is null. ");
			m_Qianghua_Effeft = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Sprite_IconG1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG1------ is null. ");
			// Sprite fields use the XUISprite name. The string must name a component the singleton
			// can resolve, or the as cast yields null and the field stays empty.
			m_Sprite_IconG1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_IconG2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG2------ is null. ");
			m_Sprite_IconG2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_IconG3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG3------ is null. ");
			m_Sprite_IconG3 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_IconG4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG4------ is null. ");
			m_Sprite_IconG4 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_IconG5 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG5------ is null. ");
			m_Sprite_IconG5 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_IconG6 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG6------ is null. ");
			m_Sprite_IconG6 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_IconG7 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG7------ is null. ");
			m_Sprite_IconG7 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_IconG8 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Sprite_IconG8------ is null. ");
			m_Sprite_IconG8 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_StarNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : StarNum------ is null. ");
			// Label fields all use the XUILabel name, so with many labels missing they are all
			// filled by the same call.
			m_StarNum = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_Money------ is null. ");
			m_Label_Money = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Stone == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_Stone------ is null. ");
			m_Label_Stone = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Present == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_Present------ is null. ");
			m_Label_Present = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Fighting1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Fighting1------ is null. ");
			m_Fighting1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Fighting2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Fighting2------ is null. ");
			m_Fighting2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Date1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_Date1------ is null. ");
			m_Label_Date1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Date2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_Date2------ is null. ");
			m_Label_Date2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Date3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_Date3------ is null. ");
			m_Label_Date3 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_LabelInfoEx == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : LabelInfoEx------ is null. ");
			m_LabelInfoEx = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_SucProDes == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_SucProDes------ is null. ");
			m_Label_SucProDes = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Completeness == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Label_Completeness------ is null. ");
			m_Label_Completeness = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Button_Ok------ is null. ");
			m_Button_Ok = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Ok10 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Button_Ok10------ is null. ");
			m_Button_Ok10 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Item_Drag == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Item_Drag------ is null. ");
			// Item_Drag is the only field filled under XUIList, and Completeness below is the only
			// one under XUIProgress.
			m_Item_Drag = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		if (m_Completeness == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipRisingStar : Completeness------ is null. ");
			m_Completeness = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as Game.UI.UICommon.IXUIProgress);
		}
	}
}
