/*
 * Binds the main head panel: the player's and team members' heads, bars and labels, the pet, buffs
 * and the entry buttons. In development mode each part the UI file lacks becomes a fresh
 * placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgMeBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Compensate;
	public IXUIButton m_Button_Fire;
	public IXUIButton m_Button_MainPower;
	public IXUIButton m_Button_RideOff;
	public IXUIButton m_Button_RideOn;
	public IXUIGroup m_Group_FirstBloodAttention;
	public IXUIGroup m_Group_OnlyMe;
	public IXUIGroup m_Group_Pet;
	public IXUIGroup m_Group_PetReady;
	public IXUIGroup m_Group_PowerNotice;
	public IXUIGroup m_Group_Up;
	public IXUIButton m_ImageButton_Capsule;
	public IXUIButton m_ImageButton_FirstBlood;
	public IXUIButton m_ImageButton_Shop;
	public IXUIButton m_ImageButton_VIP;
	public IXUILabel m_Label_EXP;
	public IXUILabel m_Label_Fire;
	public IXUILabel m_Label_HP;
	public IXUILabel m_Label_Info1;
	public IXUILabel m_Label_Info2;
	public IXUILabel m_Label_Info3;
	public IXUILabel m_Label_Lv;
	public IXUILabel m_Label_MainPower;
	public IXUILabel m_Label_Name;
	public IXUILabel m_Label_Name1;
	public IXUILabel m_Label_Name2;
	public IXUILabel m_Label_Name3;
	public IXUILabel m_Label_PetHP;
	public IXUIList m_List_Buff;
	public IXUIList m_List_PetReady;
	public IXUIProgress m_ProgressBar_EXP;
	public IXUIProgress m_ProgressBar_HP;
	public IXUIProgress m_ProgressBar_HP1;
	public IXUIProgress m_ProgressBar_HP2;
	public IXUIProgress m_ProgressBar_HP3;
	public IXUIProgress m_ProgressBar_HPPet;
	public IXUIProgress m_ProgressBar_RideCD;
	public IXUISprite m_Sprite_Acceptbutton;
	public IXUISprite m_Sprite_header;
	public IXUISprite m_Sprite_header1;
	public IXUISprite m_Sprite_header2;
	public IXUISprite m_Sprite_header3;
	public IXUIPicture m_Texture_Head;
	public IXUIPicture m_Texture_PetPro;
	public IXUIPicture m_Texture_Pro1;
	public IXUIPicture m_Texture_Pro2;
	public IXUIPicture m_Texture_Pro3;
	public IXUIButton m_Function;
	public IXUIGroup m_Group_EXP;

	public override void Init()
	{
		base.Init();

		m_Button_Compensate = FindUIObject("Button_Compensate") as IXUIButton;
		if (m_Button_Compensate == null) { Debug.Log("Button_Compensate is null!"); }

		m_Button_Fire = FindUIObject("Button_Fire") as IXUIButton;
		if (m_Button_Fire == null) { Debug.Log("Button_Fire is null!"); }

		m_Button_MainPower = FindUIObject("Button_MainPower") as IXUIButton;
		if (m_Button_MainPower == null) { Debug.Log("Button_MainPower is null!"); }

		m_Button_RideOff = FindUIObject("Button_RideOff") as IXUIButton;
		if (m_Button_RideOff == null) { Debug.Log("Button_RideOff is null!"); }

		m_Button_RideOn = FindUIObject("Button_RideOn") as IXUIButton;
		if (m_Button_RideOn == null) { Debug.Log("Button_RideOn is null!"); }

		m_Group_FirstBloodAttention = FindUIObject("Group_FirstBloodAttention") as IXUIGroup;
		if (m_Group_FirstBloodAttention == null) { Debug.Log("Group_FirstBloodAttention is null!"); }

		m_Group_OnlyMe = FindUIObject("Group_OnlyMe") as IXUIGroup;
		if (m_Group_OnlyMe == null) { Debug.Log("Group_OnlyMe is null!"); }

		m_Group_Pet = FindUIObject("Group_Pet") as IXUIGroup;
		if (m_Group_Pet == null) { Debug.Log("Group_Pet is null!"); }

		m_Group_PetReady = FindUIObject("Group_PetReady") as IXUIGroup;
		if (m_Group_PetReady == null) { Debug.Log("Group_PetReady is null!"); }

		m_Group_PowerNotice = FindUIObject("Group_PowerNotice") as IXUIGroup;
		if (m_Group_PowerNotice == null) { Debug.Log("Group_PowerNotice is null!"); }

		m_Group_Up = FindUIObject("Group_Up") as IXUIGroup;
		if (m_Group_Up == null) { Debug.Log("Group_Up is null!"); }

		m_ImageButton_Capsule = FindUIObject("ImageButton_Capsule") as IXUIButton;
		if (m_ImageButton_Capsule == null) { Debug.Log("ImageButton_Capsule is null!"); }

		m_ImageButton_FirstBlood = FindUIObject("ImageButton_FirstBlood") as IXUIButton;
		if (m_ImageButton_FirstBlood == null) { Debug.Log("ImageButton_FirstBlood is null!"); }

		m_ImageButton_Shop = FindUIObject("ImageButton_Shop") as IXUIButton;
		if (m_ImageButton_Shop == null) { Debug.Log("ImageButton_Shop is null!"); }

		m_ImageButton_VIP = FindUIObject("ImageButton_VIP") as IXUIButton;
		if (m_ImageButton_VIP == null) { Debug.Log("ImageButton_VIP is null!"); }

		m_Label_EXP = FindUIObject("Label_EXP") as IXUILabel;
		if (m_Label_EXP == null) { Debug.Log("Label_EXP is null!"); }

		m_Label_Fire = FindUIObject("Label_Fire") as IXUILabel;
		if (m_Label_Fire == null) { Debug.Log("Label_Fire is null!"); }

		m_Label_HP = FindUIObject("Label_HP") as IXUILabel;
		if (m_Label_HP == null) { Debug.Log("Label_HP is null!"); }

		m_Label_Info1 = FindUIObject("Label_Info1") as IXUILabel;
		if (m_Label_Info1 == null) { Debug.Log("Label_Info1 is null!"); }

		m_Label_Info2 = FindUIObject("Label_Info2") as IXUILabel;
		if (m_Label_Info2 == null) { Debug.Log("Label_Info2 is null!"); }

		m_Label_Info3 = FindUIObject("Label_Info3") as IXUILabel;
		if (m_Label_Info3 == null) { Debug.Log("Label_Info3 is null!"); }

		m_Label_Lv = FindUIObject("Label_Lv") as IXUILabel;
		if (m_Label_Lv == null) { Debug.Log("Label_Lv is null!"); }

		m_Label_MainPower = FindUIObject("Label_MainPower") as IXUILabel;
		if (m_Label_MainPower == null) { Debug.Log("Label_MainPower is null!"); }

		m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_Label_Name1 = FindUIObject("Label_Name1") as IXUILabel;
		if (m_Label_Name1 == null) { Debug.Log("Label_Name1 is null!"); }

		m_Label_Name2 = FindUIObject("Label_Name2") as IXUILabel;
		if (m_Label_Name2 == null) { Debug.Log("Label_Name2 is null!"); }

		m_Label_Name3 = FindUIObject("Label_Name3") as IXUILabel;
		if (m_Label_Name3 == null) { Debug.Log("Label_Name3 is null!"); }

		m_Label_PetHP = FindUIObject("Label_PetHP") as IXUILabel;
		if (m_Label_PetHP == null) { Debug.Log("Label_PetHP is null!"); }

		m_List_Buff = FindUIObject("List_Buff") as IXUIList;
		if (m_List_Buff == null) { Debug.Log("List_Buff is null!"); }

		m_List_PetReady = FindUIObject("List_PetReady") as IXUIList;
		if (m_List_PetReady == null) { Debug.Log("List_PetReady is null!"); }

		m_ProgressBar_EXP = FindUIObject("ProgressBar_EXP") as IXUIProgress;
		if (m_ProgressBar_EXP == null) { Debug.Log("ProgressBar_EXP is null!"); }

		m_ProgressBar_HP = FindUIObject("ProgressBar_HP") as IXUIProgress;
		if (m_ProgressBar_HP == null) { Debug.Log("ProgressBar_HP is null!"); }

		m_ProgressBar_HP1 = FindUIObject("ProgressBar_HP1") as IXUIProgress;
		if (m_ProgressBar_HP1 == null) { Debug.Log("ProgressBar_HP1 is null!"); }

		m_ProgressBar_HP2 = FindUIObject("ProgressBar_HP2") as IXUIProgress;
		if (m_ProgressBar_HP2 == null) { Debug.Log("ProgressBar_HP2 is null!"); }

		m_ProgressBar_HP3 = FindUIObject("ProgressBar_HP3") as IXUIProgress;
		if (m_ProgressBar_HP3 == null) { Debug.Log("ProgressBar_HP3 is null!"); }

		m_ProgressBar_HPPet = FindUIObject("ProgressBar_HPPet") as IXUIProgress;
		if (m_ProgressBar_HPPet == null) { Debug.Log("ProgressBar_HPPet is null!"); }

		m_ProgressBar_RideCD = FindUIObject("ProgressBar_RideCD") as IXUIProgress;
		if (m_ProgressBar_RideCD == null) { Debug.Log("ProgressBar_RideCD is null!"); }

		m_Sprite_Acceptbutton = FindUIObject("Sprite_Acceptbutton") as IXUISprite;
		if (m_Sprite_Acceptbutton == null) { Debug.Log("Sprite_Acceptbutton is null!"); }

		m_Sprite_header = FindUIObject("Sprite_header") as IXUISprite;
		if (m_Sprite_header == null) { Debug.Log("Sprite_header is null!"); }

		m_Sprite_header1 = FindUIObject("Sprite_header1") as IXUISprite;
		if (m_Sprite_header1 == null) { Debug.Log("Sprite_header1 is null!"); }

		m_Sprite_header2 = FindUIObject("Sprite_header2") as IXUISprite;
		if (m_Sprite_header2 == null) { Debug.Log("Sprite_header2 is null!"); }

		m_Sprite_header3 = FindUIObject("Sprite_header3") as IXUISprite;
		if (m_Sprite_header3 == null) { Debug.Log("Sprite_header3 is null!"); }

		m_Texture_Head = FindUIObject("Texture_Head") as IXUIPicture;
		if (m_Texture_Head == null) { Debug.Log("Texture_Head is null!"); }

		m_Texture_PetPro = FindUIObject("Texture_PetPro") as IXUIPicture;
		if (m_Texture_PetPro == null) { Debug.Log("Texture_PetPro is null!"); }

		m_Texture_Pro1 = FindUIObject("Texture_Pro1") as IXUIPicture;
		if (m_Texture_Pro1 == null) { Debug.Log("Texture_Pro1 is null!"); }

		m_Texture_Pro2 = FindUIObject("Texture_Pro2") as IXUIPicture;
		if (m_Texture_Pro2 == null) { Debug.Log("Texture_Pro2 is null!"); }

		m_Texture_Pro3 = FindUIObject("Texture_Pro3") as IXUIPicture;
		if (m_Texture_Pro3 == null) { Debug.Log("Texture_Pro3 is null!"); }

		m_Function = FindUIObject("Function") as IXUIButton;
		if (m_Function == null) { Debug.Log("Function is null!"); }

		m_Group_EXP = FindUIObject("Group_EXP") as IXUIGroup;
		if (m_Group_EXP == null) { Debug.Log("Group_EXP is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Compensate == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Button_Compensate------ is null. ");
			m_Button_Compensate = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Fire == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Button_Fire------ is null. ");
			m_Button_Fire = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_MainPower == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Button_MainPower------ is null. ");
			m_Button_MainPower = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_RideOff == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Button_RideOff------ is null. ");
			m_Button_RideOff = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_RideOn == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Button_RideOn------ is null. ");
			m_Button_RideOn = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_FirstBloodAttention == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Group_FirstBloodAttention------ is null. ");
			m_Group_FirstBloodAttention = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_OnlyMe == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Group_OnlyMe------ is null. ");
			m_Group_OnlyMe = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Pet == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Group_Pet------ is null. ");
			m_Group_Pet = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_PetReady == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Group_PetReady------ is null. ");
			m_Group_PetReady = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_PowerNotice == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Group_PowerNotice------ is null. ");
			m_Group_PowerNotice = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Group_Up------ is null. ");
			m_Group_Up = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_ImageButton_Capsule == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ImageButton_Capsule------ is null. ");
			m_ImageButton_Capsule = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_FirstBlood == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ImageButton_FirstBlood------ is null. ");
			m_ImageButton_FirstBlood = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Shop == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ImageButton_Shop------ is null. ");
			m_ImageButton_Shop = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_VIP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ImageButton_VIP------ is null. ");
			m_ImageButton_VIP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_EXP------ is null. ");
			m_Label_EXP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Fire == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Fire------ is null. ");
			m_Label_Fire = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_HP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_HP------ is null. ");
			m_Label_HP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Info1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Info1------ is null. ");
			m_Label_Info1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Info2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Info2------ is null. ");
			m_Label_Info2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Info3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Info3------ is null. ");
			m_Label_Info3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Lv == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Lv------ is null. ");
			m_Label_Lv = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_MainPower == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_MainPower------ is null. ");
			m_Label_MainPower = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Name1------ is null. ");
			m_Label_Name1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Name2------ is null. ");
			m_Label_Name2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_Name3------ is null. ");
			m_Label_Name3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_PetHP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Label_PetHP------ is null. ");
			m_Label_PetHP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Buff == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : List_Buff------ is null. ");
			m_List_Buff = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_PetReady == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : List_PetReady------ is null. ");
			m_List_PetReady = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_ProgressBar_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ProgressBar_EXP------ is null. ");
			m_ProgressBar_EXP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_HP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ProgressBar_HP------ is null. ");
			m_ProgressBar_HP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_HP1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ProgressBar_HP1------ is null. ");
			m_ProgressBar_HP1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_HP2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ProgressBar_HP2------ is null. ");
			m_ProgressBar_HP2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_HP3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ProgressBar_HP3------ is null. ");
			m_ProgressBar_HP3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_HPPet == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ProgressBar_HPPet------ is null. ");
			m_ProgressBar_HPPet = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_RideCD == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : ProgressBar_RideCD------ is null. ");
			m_ProgressBar_RideCD = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_Sprite_Acceptbutton == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Sprite_Acceptbutton------ is null. ");
			m_Sprite_Acceptbutton = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_header == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Sprite_header------ is null. ");
			m_Sprite_header = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_header1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Sprite_header1------ is null. ");
			m_Sprite_header1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_header2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Sprite_header2------ is null. ");
			m_Sprite_header2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_header3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Sprite_header3------ is null. ");
			m_Sprite_header3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Texture_Head == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Texture_Head------ is null. ");
			m_Texture_Head = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_PetPro == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Texture_PetPro------ is null. ");
			m_Texture_PetPro = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Pro1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Texture_Pro1------ is null. ");
			m_Texture_Pro1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Pro2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Texture_Pro2------ is null. ");
			m_Texture_Pro2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Pro3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Texture_Pro3------ is null. ");
			m_Texture_Pro3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Function == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Function------ is null. ");
			m_Function = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe : Group_EXP------ is null. ");
			m_Group_EXP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
	}
}
