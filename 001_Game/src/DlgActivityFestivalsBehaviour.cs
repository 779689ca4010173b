/*
 * Binds the festival activity panel: the achievement list, the point and no-activity labels, the award item's icon, frame and texts, and the award, state and close buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgActivityFestivalsBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_Achievement_List;
	public IXUILabel m_Label_Point;
	public IXUILabel m_Label_NoActivity;
	public IXUIButton m_Box_Icon;
	public IXUISprite m_Sprite_BG;
	public IXUIPicture m_Text_Icon;
	public IXUILabel m_Label_ItemIcon;
	public IXUILabel m_Label_ItemContent;
	public IXUIButton m_Button_Award;
	public IXUIButton m_Button_State;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Achievement_List = FindUIObject("Achievement_List") as IXUIList;
		if (m_Achievement_List == null) { Debug.Log("Achievement_List is null!"); }

		m_Label_Point = FindUIObject("Label_Point") as IXUILabel;
		if (m_Label_Point == null) { Debug.Log("Label_Point is null!"); }

		m_Label_NoActivity = FindUIObject("Label_NoActivity") as IXUILabel;
		if (m_Label_NoActivity == null) { Debug.Log("Label_NoActivity is null!"); }

		m_Box_Icon = FindUIObject("Group_Item/Box_Icon") as IXUIButton;
		if (m_Box_Icon == null) { Debug.Log("Box_Icon is null!"); }

		m_Sprite_BG = FindUIObject("Group_Item/Sprite_BG") as IXUISprite;
		if (m_Sprite_BG == null) { Debug.Log("Sprite_BG is null!"); }

		m_Text_Icon = FindUIObject("Group_Item/Text_Icon") as IXUIPicture;
		if (m_Text_Icon == null) { Debug.Log("Text_Icon is null!"); }

		m_Label_ItemIcon = FindUIObject("Group_Item/Label_ItemIcon") as IXUILabel;
		if (m_Label_ItemIcon == null) { Debug.Log("Label_ItemIcon is null!"); }

		m_Label_ItemContent = FindUIObject("Group_Item/Label_ItemContent") as IXUILabel;
		if (m_Label_ItemContent == null) { Debug.Log("Label_ItemContent is null!"); }

		m_Button_Award = FindUIObject("Button_Award") as IXUIButton;
		if (m_Button_Award == null) { Debug.Log("Button_Award is null!"); }

		m_Button_State = FindUIObject("Button_State") as IXUIButton;
		if (m_Button_State == null) { Debug.Log("Button_State is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Achievement_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Achievement_List------ is null. ");
			m_Achievement_List = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Label_Point == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Label_Point------ is null. ");
			m_Label_Point = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NoActivity == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Label_NoActivity------ is null. ");
			m_Label_NoActivity = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Box_Icon == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Box_Icon------ is null. ");
			m_Box_Icon = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Sprite_BG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Sprite_BG------ is null. ");
			m_Sprite_BG = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Text_Icon == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Text_Icon------ is null. ");
			m_Text_Icon = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_ItemIcon == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Label_ItemIcon------ is null. ");
			m_Label_ItemIcon = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_ItemContent == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Label_ItemContent------ is null. ");
			m_Label_ItemContent = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Button_Award------ is null. ");
			m_Button_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_State == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Button_State------ is null. ");
			m_Button_State = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivals : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
