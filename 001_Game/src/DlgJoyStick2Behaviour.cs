/*
 * Binds the joystick panel: skill, item and attack slots with their cooldown bars and flashes, the
 * function buttons, groups and labels. In development mode each part the UI file lacks becomes a
 * fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgJoyStick2Behaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_A;
	public IXUIButton m_Button_A2;
	public IXUIButton m_Button_AFK;
	public IXUIButton m_Button_AFKExit;
	public IXUIButton m_Button_Activity;
	public IXUIButton m_Button_Arena;
	public IXUIButton m_Button_Auction;
	public IXUIButton m_Button_Award;
	public IXUIButton m_Button_B;
	public IXUIButton m_Button_B2;
	public IXUIButton m_Button_C;
	public IXUIButton m_Button_C2;
	public IXUIButton m_Button_DF;
	public IXUIButton m_Button_FAQ;
	public IXUIButton m_Button_Friend;
	public IXUIButton m_Button_FriendMessage;
	public IXUIButton m_Button_GuildBattle;
	public IXUIButton m_Button_GuildBattleWeekend;
	public IXUIButton m_Button_Mail;
	public IXUIButton m_Button_NPC;
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_Ranklist;
	public IXUIButton m_Button_Ride;
	public IXUIButton m_Button_Ship;
	public IXUIButton m_Button_ShopSale;
	public IXUIButton m_Button_Strength;
	public IXUIButton m_Button_Zodiac;
	public IXUICheckBox m_Checkbox_Auto;
	public IXUICheckBox m_Checkbox_Function;
	public IXUICheckBox m_Checkbox_PKMap;
	public IXUICheckBox m_Checkbox_PKMode;
	public IXUIGroup m_Group_1;
	public IXUIGroup m_Group_2;
	public IXUIGroup m_Group_ActivityAttention;
	public IXUIGroup m_Group_AwardAttention;
	public IXUIGroup m_Group_AwardNum;
	public IXUIGroup m_Group_AwardNum_Reward;
	public IXUIGroup m_Group_Couple;
	public IXUIGroup m_Group_Function;
	public IXUIGroup m_Group_Guest;
	public IXUIGroup m_Group_Marry;
	public IXUIGroup m_Group_ShopSaleAttention;
	public IXUILabel m_Label_ActivityNum;
	public IXUILabel m_Label_AwardNum;
	public IXUILabel m_Label_AwardNum_Reward;
	public IXUILabel m_Label_EXP;
	public IXUILabel m_Label_ExpTime;
	public IXUILabel m_Label_ExpTitle;
	public IXUILabel m_Label_RideCD;
	public IXUITimerLabel m_Label_Time;
	public IXUIProgress m_ProgressBar_A;
	public IXUIProgress m_ProgressBar_A2;
	public IXUIProgress m_ProgressBar_B;
	public IXUIProgress m_ProgressBar_B2;
	public IXUIProgress m_ProgressBar_C;
	public IXUIProgress m_ProgressBar_C2;
	public IXUIProgress m_ProgressBar_CD1;
	public IXUIProgress m_ProgressBar_CD2;
	public IXUIProgress m_ProgressBar_CD3;
	public IXUIProgress m_ProgressBar_CD4;
	public IXUIProgress m_ProgressBar_EXP;
	public IXUIProgress m_ProgressBar_item;
	public IXUISprite m_Sprite_BG_0;
	public IXUISprite m_Sprite_BG_1;
	public IXUISprite m_Sprite_BG_2;
	public IXUISprite m_Sprite_BG_3;
	public IXUISprite m_Sprite_BG_4;
	public IXUISprite m_Sprite_attack;
	public IXUISprite m_Sprite_item;
	public IXUISprite m_Sprite_skill1;
	public IXUISprite m_Sprite_skill2;
	public IXUISprite m_Sprite_skill3;
	public IXUISprite m_Sprite_skill4;
	public IXUIPicture m_Texture_attack;
	public IXUIPicture m_Texture_item;
	public IXUIPicture m_Texture_skill1;
	public IXUIPicture m_Texture_skill2;
	public IXUIPicture m_Texture_skill3;
	public IXUIPicture m_Texture_skill4;
	public IXUISprite m_Flash_attack;
	public IXUISprite m_Flash_item;
	public IXUISprite m_Flash_skill1;
	public IXUISprite m_Flash_skill2;
	public IXUISprite m_Flash_skill3;
	public IXUISprite m_Flash_skill4;
	public IXUISprite m_Flash_skillXP;
	public IXUILabel m_Item_Count;

	public override void Init()
	{
		base.Init();

		m_Button_A = FindUIObject("Button_A") as IXUIButton;
		if (m_Button_A == null) { Debug.Log("Button_A is null!"); }

		m_Button_A2 = FindUIObject("Button_A2") as IXUIButton;
		if (m_Button_A2 == null) { Debug.Log("Button_A2 is null!"); }

		m_Button_AFK = FindUIObject("Button_AFK") as IXUIButton;
		if (m_Button_AFK == null) { Debug.Log("Button_AFK is null!"); }

		m_Button_AFKExit = FindUIObject("Button_AFKExit") as IXUIButton;
		if (m_Button_AFKExit == null) { Debug.Log("Button_AFKExit is null!"); }

		m_Button_Activity = FindUIObject("Button_Activity") as IXUIButton;
		if (m_Button_Activity == null) { Debug.Log("Button_Activity is null!"); }

		m_Button_Arena = FindUIObject("Button_Arena") as IXUIButton;
		if (m_Button_Arena == null) { Debug.Log("Button_Arena is null!"); }

		m_Button_Auction = FindUIObject("Button_Auction") as IXUIButton;
		if (m_Button_Auction == null) { Debug.Log("Button_Auction is null!"); }

		m_Button_Award = FindUIObject("Button_Award") as IXUIButton;
		if (m_Button_Award == null) { Debug.Log("Button_Award is null!"); }

		m_Button_B = FindUIObject("Button_B") as IXUIButton;
		if (m_Button_B == null) { Debug.Log("Button_B is null!"); }

		m_Button_B2 = FindUIObject("Button_B2") as IXUIButton;
		if (m_Button_B2 == null) { Debug.Log("Button_B2 is null!"); }

		m_Button_C = FindUIObject("Button_C") as IXUIButton;
		if (m_Button_C == null) { Debug.Log("Button_C is null!"); }

		m_Button_C2 = FindUIObject("Button_C2") as IXUIButton;
		if (m_Button_C2 == null) { Debug.Log("Button_C2 is null!"); }

		m_Button_DF = FindUIObject("Button_DF") as IXUIButton;
		if (m_Button_DF == null) { Debug.Log("Button_DF is null!"); }

		m_Button_FAQ = FindUIObject("Button_FAQ") as IXUIButton;
		if (m_Button_FAQ == null) { Debug.Log("Button_FAQ is null!"); }

		m_Button_Friend = FindUIObject("Button_Friend") as IXUIButton;
		if (m_Button_Friend == null) { Debug.Log("Button_Friend is null!"); }

		m_Button_FriendMessage = FindUIObject("Button_FriendMessage") as IXUIButton;
		if (m_Button_FriendMessage == null) { Debug.Log("Button_FriendMessage is null!"); }

		m_Button_GuildBattle = FindUIObject("Button_GuildBattle") as IXUIButton;
		if (m_Button_GuildBattle == null) { Debug.Log("Button_GuildBattle is null!"); }

		m_Button_GuildBattleWeekend = FindUIObject("Button_GuildBattleWeekend") as IXUIButton;
		if (m_Button_GuildBattleWeekend == null) { Debug.Log("Button_GuildBattleWeekend is null!"); }

		m_Button_Mail = FindUIObject("Button_Mail") as IXUIButton;
		if (m_Button_Mail == null) { Debug.Log("Button_Mail is null!"); }

		m_Button_NPC = FindUIObject("Button_NPC") as IXUIButton;
		if (m_Button_NPC == null) { Debug.Log("Button_NPC is null!"); }

		m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
		if (m_Button_Ok == null) { Debug.Log("Button_Ok is null!"); }

		m_Button_Ranklist = FindUIObject("Button_Ranklist") as IXUIButton;
		if (m_Button_Ranklist == null) { Debug.Log("Button_Ranklist is null!"); }

		m_Button_Ride = FindUIObject("Button_Ride") as IXUIButton;
		if (m_Button_Ride == null) { Debug.Log("Button_Ride is null!"); }

		m_Button_Ship = FindUIObject("Button_Ship") as IXUIButton;
		if (m_Button_Ship == null) { Debug.Log("Button_Ship is null!"); }

		m_Button_ShopSale = FindUIObject("Button_ShopSale") as IXUIButton;
		if (m_Button_ShopSale == null) { Debug.Log("Button_ShopSale is null!"); }

		m_Button_Strength = FindUIObject("Button_Strength") as IXUIButton;
		if (m_Button_Strength == null) { Debug.Log("Button_Strength is null!"); }

		m_Button_Zodiac = FindUIObject("Button_Zodiac") as IXUIButton;
		if (m_Button_Zodiac == null) { Debug.Log("Button_Zodiac is null!"); }

		m_Checkbox_Auto = FindUIObject("Checkbox_Auto") as IXUICheckBox;
		if (m_Checkbox_Auto == null) { Debug.Log("Checkbox_Auto is null!"); }

		m_Checkbox_Function = FindUIObject("Checkbox_Function") as IXUICheckBox;
		if (m_Checkbox_Function == null) { Debug.Log("Checkbox_Function is null!"); }

		m_Checkbox_PKMap = FindUIObject("Checkbox_PKMap") as IXUICheckBox;
		if (m_Checkbox_PKMap == null) { Debug.Log("Checkbox_PKMap is null!"); }

		m_Checkbox_PKMode = FindUIObject("Checkbox_PKMode") as IXUICheckBox;
		if (m_Checkbox_PKMode == null) { Debug.Log("Checkbox_PKMode is null!"); }

		m_Group_1 = FindUIObject("Group_1") as IXUIGroup;
		if (m_Group_1 == null) { Debug.Log("Group_1 is null!"); }

		m_Group_2 = FindUIObject("Group_2") as IXUIGroup;
		if (m_Group_2 == null) { Debug.Log("Group_2 is null!"); }

		m_Group_ActivityAttention = FindUIObject("Group_ActivityAttention") as IXUIGroup;
		if (m_Group_ActivityAttention == null) { Debug.Log("Group_ActivityAttention is null!"); }

		m_Group_AwardAttention = FindUIObject("Group_AwardAttention") as IXUIGroup;
		if (m_Group_AwardAttention == null) { Debug.Log("Group_AwardAttention is null!"); }

		m_Group_AwardNum = FindUIObject("Group_AwardNum") as IXUIGroup;
		if (m_Group_AwardNum == null) { Debug.Log("Group_AwardNum is null!"); }

		m_Group_AwardNum_Reward = FindUIObject("Group_AwardNum_Reward") as IXUIGroup;
		if (m_Group_AwardNum_Reward == null) { Debug.Log("Group_AwardNum_Reward is null!"); }

		m_Group_Couple = FindUIObject("Group_Couple") as IXUIGroup;
		if (m_Group_Couple == null) { Debug.Log("Group_Couple is null!"); }

		m_Group_Function = FindUIObject("Group_Function") as IXUIGroup;
		if (m_Group_Function == null) { Debug.Log("Group_Function is null!"); }

		m_Group_Guest = FindUIObject("Group_Guest") as IXUIGroup;
		if (m_Group_Guest == null) { Debug.Log("Group_Guest is null!"); }

		m_Group_Marry = FindUIObject("Group_Marry") as IXUIGroup;
		if (m_Group_Marry == null) { Debug.Log("Group_Marry is null!"); }

		m_Group_ShopSaleAttention = FindUIObject("Group_ShopSaleAttention") as IXUIGroup;
		if (m_Group_ShopSaleAttention == null) { Debug.Log("Group_ShopSaleAttention is null!"); }

		m_Label_ActivityNum = FindUIObject("Label_ActivityNum") as IXUILabel;
		if (m_Label_ActivityNum == null) { Debug.Log("Label_ActivityNum is null!"); }

		m_Label_AwardNum = FindUIObject("Label_AwardNum") as IXUILabel;
		if (m_Label_AwardNum == null) { Debug.Log("Label_AwardNum is null!"); }

		m_Label_AwardNum_Reward = FindUIObject("Label_AwardNum_Reward") as IXUILabel;
		if (m_Label_AwardNum_Reward == null) { Debug.Log("Label_AwardNum_Reward is null!"); }

		m_Label_EXP = FindUIObject("Label_EXP") as IXUILabel;
		if (m_Label_EXP == null) { Debug.Log("Label_EXP is null!"); }

		m_Label_ExpTime = FindUIObject("Label_ExpTime") as IXUILabel;
		if (m_Label_ExpTime == null) { Debug.Log("Label_ExpTime is null!"); }

		m_Label_ExpTitle = FindUIObject("Label_ExpTitle") as IXUILabel;
		if (m_Label_ExpTitle == null) { Debug.Log("Label_ExpTitle is null!"); }

		m_Label_RideCD = FindUIObject("Label_RideCD") as IXUILabel;
		if (m_Label_RideCD == null) { Debug.Log("Label_RideCD is null!"); }

		m_Label_Time = FindUIObject("Label_Time") as IXUITimerLabel;
		if (m_Label_Time == null) { Debug.Log("Label_Time is null!"); }

		m_ProgressBar_A = FindUIObject("ProgressBar_A") as IXUIProgress;
		if (m_ProgressBar_A == null) { Debug.Log("ProgressBar_A is null!"); }

		m_ProgressBar_A2 = FindUIObject("ProgressBar_A2") as IXUIProgress;
		if (m_ProgressBar_A2 == null) { Debug.Log("ProgressBar_A2 is null!"); }

		m_ProgressBar_B = FindUIObject("ProgressBar_B") as IXUIProgress;
		if (m_ProgressBar_B == null) { Debug.Log("ProgressBar_B is null!"); }

		m_ProgressBar_B2 = FindUIObject("ProgressBar_B2") as IXUIProgress;
		if (m_ProgressBar_B2 == null) { Debug.Log("ProgressBar_B2 is null!"); }

		m_ProgressBar_C = FindUIObject("ProgressBar_C") as IXUIProgress;
		if (m_ProgressBar_C == null) { Debug.Log("ProgressBar_C is null!"); }

		m_ProgressBar_C2 = FindUIObject("ProgressBar_C2") as IXUIProgress;
		if (m_ProgressBar_C2 == null) { Debug.Log("ProgressBar_C2 is null!"); }

		m_ProgressBar_CD1 = FindUIObject("ProgressBar_CD1") as IXUIProgress;
		if (m_ProgressBar_CD1 == null) { Debug.Log("ProgressBar_CD1 is null!"); }

		m_ProgressBar_CD2 = FindUIObject("ProgressBar_CD2") as IXUIProgress;
		if (m_ProgressBar_CD2 == null) { Debug.Log("ProgressBar_CD2 is null!"); }

		m_ProgressBar_CD3 = FindUIObject("ProgressBar_CD3") as IXUIProgress;
		if (m_ProgressBar_CD3 == null) { Debug.Log("ProgressBar_CD3 is null!"); }

		m_ProgressBar_CD4 = FindUIObject("ProgressBar_CD4") as IXUIProgress;
		if (m_ProgressBar_CD4 == null) { Debug.Log("ProgressBar_CD4 is null!"); }

		m_ProgressBar_EXP = FindUIObject("ProgressBar_EXP") as IXUIProgress;
		if (m_ProgressBar_EXP == null) { Debug.Log("ProgressBar_EXP is null!"); }

		m_ProgressBar_item = FindUIObject("ProgressBar_item") as IXUIProgress;
		if (m_ProgressBar_item == null) { Debug.Log("ProgressBar_item is null!"); }

		m_Sprite_BG_0 = FindUIObject("Sprite_BG_0") as IXUISprite;
		if (m_Sprite_BG_0 == null) { Debug.Log("Sprite_BG_0 is null!"); }

		m_Sprite_BG_1 = FindUIObject("Sprite_BG_1") as IXUISprite;
		if (m_Sprite_BG_1 == null) { Debug.Log("Sprite_BG_1 is null!"); }

		m_Sprite_BG_2 = FindUIObject("Sprite_BG_2") as IXUISprite;
		if (m_Sprite_BG_2 == null) { Debug.Log("Sprite_BG_2 is null!"); }

		m_Sprite_BG_3 = FindUIObject("Sprite_BG_3") as IXUISprite;
		if (m_Sprite_BG_3 == null) { Debug.Log("Sprite_BG_3 is null!"); }

		m_Sprite_BG_4 = FindUIObject("Sprite_BG_4") as IXUISprite;
		if (m_Sprite_BG_4 == null) { Debug.Log("Sprite_BG_4 is null!"); }

		m_Sprite_attack = FindUIObject("Sprite_attack") as IXUISprite;
		if (m_Sprite_attack == null) { Debug.Log("Sprite_attack is null!"); }

		m_Sprite_item = FindUIObject("Sprite_item") as IXUISprite;
		if (m_Sprite_item == null) { Debug.Log("Sprite_item is null!"); }

		m_Sprite_skill1 = FindUIObject("Sprite_skill1") as IXUISprite;
		if (m_Sprite_skill1 == null) { Debug.Log("Sprite_skill1 is null!"); }

		m_Sprite_skill2 = FindUIObject("Sprite_skill2") as IXUISprite;
		if (m_Sprite_skill2 == null) { Debug.Log("Sprite_skill2 is null!"); }

		m_Sprite_skill3 = FindUIObject("Sprite_skill3") as IXUISprite;
		if (m_Sprite_skill3 == null) { Debug.Log("Sprite_skill3 is null!"); }

		m_Sprite_skill4 = FindUIObject("Sprite_skill4") as IXUISprite;
		if (m_Sprite_skill4 == null) { Debug.Log("Sprite_skill4 is null!"); }

		m_Texture_attack = FindUIObject("Texture_attack") as IXUIPicture;
		if (m_Texture_attack == null) { Debug.Log("Texture_attack is null!"); }

		m_Texture_item = FindUIObject("Texture_item") as IXUIPicture;
		if (m_Texture_item == null) { Debug.Log("Texture_item is null!"); }

		m_Texture_skill1 = FindUIObject("Texture_skill1") as IXUIPicture;
		if (m_Texture_skill1 == null) { Debug.Log("Texture_skill1 is null!"); }

		m_Texture_skill2 = FindUIObject("Texture_skill2") as IXUIPicture;
		if (m_Texture_skill2 == null) { Debug.Log("Texture_skill2 is null!"); }

		m_Texture_skill3 = FindUIObject("Texture_skill3") as IXUIPicture;
		if (m_Texture_skill3 == null) { Debug.Log("Texture_skill3 is null!"); }

		m_Texture_skill4 = FindUIObject("Texture_skill4") as IXUIPicture;
		if (m_Texture_skill4 == null) { Debug.Log("Texture_skill4 is null!"); }

		m_Flash_attack = FindUIObject("Flash_attack") as IXUISprite;
		if (m_Flash_attack == null) { Debug.Log("Flash_attack is null!"); }

		m_Flash_item = FindUIObject("Flash_item") as IXUISprite;
		if (m_Flash_item == null) { Debug.Log("Flash_item is null!"); }

		m_Flash_skill1 = FindUIObject("Flash_skill1") as IXUISprite;
		if (m_Flash_skill1 == null) { Debug.Log("Flash_skill1 is null!"); }

		m_Flash_skill2 = FindUIObject("Flash_skill2") as IXUISprite;
		if (m_Flash_skill2 == null) { Debug.Log("Flash_skill2 is null!"); }

		m_Flash_skill3 = FindUIObject("Flash_skill3") as IXUISprite;
		if (m_Flash_skill3 == null) { Debug.Log("Flash_skill3 is null!"); }

		m_Flash_skill4 = FindUIObject("Flash_skill4") as IXUISprite;
		if (m_Flash_skill4 == null) { Debug.Log("Flash_skill4 is null!"); }

		m_Flash_skillXP = FindUIObject("Flash_skillXP") as IXUISprite;
		if (m_Flash_skillXP == null) { Debug.Log("Flash_skillXP is null!"); }

		m_Item_Count = FindUIObject("Item_Count") as IXUILabel;
		if (m_Item_Count == null) { Debug.Log("Item_Count is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_A == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_A------ is null. ");
			m_Button_A = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_A2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_A2------ is null. ");
			m_Button_A2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_AFK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_AFK------ is null. ");
			m_Button_AFK = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_AFKExit == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_AFKExit------ is null. ");
			m_Button_AFKExit = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Activity == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Activity------ is null. ");
			m_Button_Activity = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Arena == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Arena------ is null. ");
			m_Button_Arena = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Auction == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Auction------ is null. ");
			m_Button_Auction = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Award------ is null. ");
			m_Button_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_B == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_B------ is null. ");
			m_Button_B = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_B2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_B2------ is null. ");
			m_Button_B2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_C == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_C------ is null. ");
			m_Button_C = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_C2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_C2------ is null. ");
			m_Button_C2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_DF == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_DF------ is null. ");
			m_Button_DF = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_FAQ == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_FAQ------ is null. ");
			m_Button_FAQ = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Friend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Friend------ is null. ");
			m_Button_Friend = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_FriendMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_FriendMessage------ is null. ");
			m_Button_FriendMessage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_GuildBattle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_GuildBattle------ is null. ");
			m_Button_GuildBattle = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_GuildBattleWeekend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_GuildBattleWeekend------ is null. ");
			m_Button_GuildBattleWeekend = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Mail == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Mail------ is null. ");
			m_Button_Mail = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_NPC == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_NPC------ is null. ");
			m_Button_NPC = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Ok------ is null. ");
			m_Button_Ok = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ranklist == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Ranklist------ is null. ");
			m_Button_Ranklist = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ride == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Ride------ is null. ");
			m_Button_Ride = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ship == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Ship------ is null. ");
			m_Button_Ship = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_ShopSale == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_ShopSale------ is null. ");
			m_Button_ShopSale = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Strength == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Strength------ is null. ");
			m_Button_Strength = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Zodiac == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Button_Zodiac------ is null. ");
			m_Button_Zodiac = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Checkbox_Auto == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Checkbox_Auto------ is null. ");
			m_Checkbox_Auto = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Function == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Checkbox_Function------ is null. ");
			m_Checkbox_Function = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_PKMap == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Checkbox_PKMap------ is null. ");
			m_Checkbox_PKMap = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_PKMode == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Checkbox_PKMode------ is null. ");
			m_Checkbox_PKMode = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Group_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_1------ is null. ");
			m_Group_1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_2------ is null. ");
			m_Group_2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_ActivityAttention == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_ActivityAttention------ is null. ");
			m_Group_ActivityAttention = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_AwardAttention == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_AwardAttention------ is null. ");
			m_Group_AwardAttention = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_AwardNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_AwardNum------ is null. ");
			m_Group_AwardNum = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_AwardNum_Reward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_AwardNum_Reward------ is null. ");
			m_Group_AwardNum_Reward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Couple == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_Couple------ is null. ");
			m_Group_Couple = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Function == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_Function------ is null. ");
			m_Group_Function = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Guest == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_Guest------ is null. ");
			m_Group_Guest = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Marry == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_Marry------ is null. ");
			m_Group_Marry = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_ShopSaleAttention == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Group_ShopSaleAttention------ is null. ");
			m_Group_ShopSaleAttention = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_ActivityNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_ActivityNum------ is null. ");
			m_Label_ActivityNum = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_AwardNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_AwardNum------ is null. ");
			m_Label_AwardNum = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_AwardNum_Reward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_AwardNum_Reward------ is null. ");
			m_Label_AwardNum_Reward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_EXP------ is null. ");
			m_Label_EXP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_ExpTime == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_ExpTime------ is null. ");
			m_Label_ExpTime = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_ExpTitle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_ExpTitle------ is null. ");
			m_Label_ExpTitle = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_RideCD == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_RideCD------ is null. ");
			m_Label_RideCD = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Label_Time------ is null. ");
			m_Label_Time = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUITimerLabel") as IXUITimerLabel;
		}
		if (m_ProgressBar_A == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_A------ is null. ");
			m_ProgressBar_A = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_A2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_A2------ is null. ");
			m_ProgressBar_A2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_B == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_B------ is null. ");
			m_ProgressBar_B = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_B2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_B2------ is null. ");
			m_ProgressBar_B2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_C == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_C------ is null. ");
			m_ProgressBar_C = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_C2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_C2------ is null. ");
			m_ProgressBar_C2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_CD1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_CD1------ is null. ");
			m_ProgressBar_CD1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_CD2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_CD2------ is null. ");
			m_ProgressBar_CD2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_CD3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_CD3------ is null. ");
			m_ProgressBar_CD3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_CD4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_CD4------ is null. ");
			m_ProgressBar_CD4 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_EXP------ is null. ");
			m_ProgressBar_EXP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : ProgressBar_item------ is null. ");
			m_ProgressBar_item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_Sprite_BG_0 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_BG_0------ is null. ");
			m_Sprite_BG_0 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_BG_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_BG_1------ is null. ");
			m_Sprite_BG_1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_BG_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_BG_2------ is null. ");
			m_Sprite_BG_2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_BG_3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_BG_3------ is null. ");
			m_Sprite_BG_3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_BG_4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_BG_4------ is null. ");
			m_Sprite_BG_4 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_attack == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_attack------ is null. ");
			m_Sprite_attack = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_item------ is null. ");
			m_Sprite_item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_skill1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_skill1------ is null. ");
			m_Sprite_skill1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_skill2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_skill2------ is null. ");
			m_Sprite_skill2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_skill3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_skill3------ is null. ");
			m_Sprite_skill3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_skill4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Sprite_skill4------ is null. ");
			m_Sprite_skill4 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Texture_attack == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Texture_attack------ is null. ");
			m_Texture_attack = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Texture_item------ is null. ");
			m_Texture_item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_skill1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Texture_skill1------ is null. ");
			m_Texture_skill1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_skill2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Texture_skill2------ is null. ");
			m_Texture_skill2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_skill3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Texture_skill3------ is null. ");
			m_Texture_skill3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_skill4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Texture_skill4------ is null. ");
			m_Texture_skill4 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Flash_attack == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Flash_attack------ is null. ");
			m_Flash_attack = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Flash_item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Flash_item------ is null. ");
			m_Flash_item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Flash_skill1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Flash_skill1------ is null. ");
			m_Flash_skill1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Flash_skill2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Flash_skill2------ is null. ");
			m_Flash_skill2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Flash_skill3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Flash_skill3------ is null. ");
			m_Flash_skill3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Flash_skill4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Flash_skill4------ is null. ");
			m_Flash_skill4 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Flash_skillXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Flash_skillXP------ is null. ");
			m_Flash_skillXP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Item_Count == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick2 : Item_Count------ is null. ");
			m_Item_Count = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
