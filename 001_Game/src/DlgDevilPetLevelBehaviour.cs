/*
 * Binds the widgets of a three-slot challenge dialog to typed fields and can backfill any that
 * fail to bind. Init runs the base panel setup, then resolves each widget by its hierarchy path
 * with FindUIObject, casts it with as, and logs each miss with Debug.Log. When the UIManager
 * singleton's ProtectionEnabled is true, Init then calls HandleNullException. That method replaces
 * every field still null with the object UIManager's GetComponent returns for the matching
 * X-prefixed type name, and logs a warning for each. The fields are public and stay null until
 * Init assigns them, so Init must run before any of them is read.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game;
using Game.Common;


/// <summary>
/// Every widget field starts null. Nothing here creates widgets: it only looks them up from the
/// panel and, when protection is on, asks UIManager for substitutes.
/// </summary>
public class DlgDevilPetLevelBehaviour : Game.UI.UICommon.XUIPanel
{
	#region UI Property
		/// <summary>
		/// These top-level buttons are bound by a single-segment name, unlike the slot widgets,
		/// which use List_Team/MonsterN/... paths.
		/// </summary>
		public IXUIButton m_Button_Add;
		public IXUIButton m_Button_Close;
		public IXUIButton m_Button_GetList;
		public IXUIButton m_Button_State;
		/// <summary>
		/// Slots 1 to 3 repeat the same shape: a challenge button with Static_AwardN nested beneath
		/// it. Static_AwardN is also typed as a button, so if the object found there does not
		/// implement IXUIButton, the as cast yields null and it is logged as missing.
		/// </summary>
		public IXUIButton m_Button_Challenge1;
		public IXUIButton m_Static_Award1;
		public IXUIButton m_Button_Challenge2;
		public IXUIButton m_Static_Award2;
		public IXUIButton m_Button_Challenge3;
		public IXUIButton m_Static_Award3;
		/// <summary>
		/// There are six general labels under Button_State and Group_Label. Then come five labels
		/// per slot (NeedPower, Star, MonsterName, Challenge, SoulValue), suffixed with the slot
		/// number 1 to 3, for 21 in all.
		/// </summary>
		public IXUILabel m_Label_State;
		public IXUILabel m_Label_Completeness2;
		public IXUILabel m_Label_JewelCost;
		public IXUILabel m_Label_LevelName;
		public IXUILabel m_Label_SoulPower;
		public IXUILabel m_Label_Time;
		public IXUILabel m_Label_NeedPower1;
		public IXUILabel m_Label_Star1;
		public IXUILabel m_Label_MonsterName1;
		public IXUILabel m_Label_Challenge1;
		public IXUILabel m_Label_SoulValue1;
		public IXUILabel m_Label_NeedPower2;
		public IXUILabel m_Label_Star2;
		public IXUILabel m_Label_MonsterName2;
		public IXUILabel m_Label_Challenge2;
		public IXUILabel m_Label_SoulValue2;
		public IXUILabel m_Label_NeedPower3;
		public IXUILabel m_Label_Star3;
		public IXUILabel m_Label_MonsterName3;
		public IXUILabel m_Label_Challenge3;
		public IXUILabel m_Label_SoulValue3;
		/// <summary>
		/// This is the only progress widget. Its path has no parent segment, unlike the
		/// Label_Completeness2 text that sits under Group_Label.
		/// </summary>
		public IXUIProgress m_Completeness2;
		/// <summary>
		/// Sprite_BGN sits under List_Team/MonsterN/ModelN/Sprite_BG. Jewel_Sprite and Money_Sprite
		/// come from an XXX_MainFrame node rather than from a slot.
		/// </summary>
		public IXUISprite m_Sprite_BG1;
		public IXUISprite m_Sprite_BG2;
		public IXUISprite m_Sprite_BG3;
		public IXUISprite m_Jewel_Sprite;
		public IXUISprite m_Money_Sprite;
		/// <summary>
		/// There is one picture per slot, a direct child of that slot's ModelN node.
		/// </summary>
		public IXUIPicture m_Texture_Monster1;
		public IXUIPicture m_Texture_Monster2;
		public IXUIPicture m_Texture_Monster3;
	#endregion

	#region Callback method
		
	#endregion

	#region Callback binder
	#endregion

	#region  interface method
		/// <summary>
		/// Fills all 40 fields in declaration order. Each lookup is independent, so one missing
		/// widget leaves only its own field null and does not stop the rest.
		/// </summary>
		public override void Init()
		{
			base.Init();
			// This pattern holds for every pair below. FindUIObject resolves the path, and as
			// yields null both when nothing is found and when the object is of another type.
			// Debug.Log records the name without stopping, and the field stays null unless
			// HandleNullException later fills it.
			m_Button_Add = FindUIObject("Button_Add") as IXUIButton;
			if(m_Button_Add == null){Debug.Log("Button_Add is null!");}
			m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
			if(m_Button_Close == null){Debug.Log("Button_Close is null!");}
			m_Button_GetList = FindUIObject("Button_GetList") as IXUIButton;
			if(m_Button_GetList == null){Debug.Log("Button_GetList is null!");}
			m_Button_State = FindUIObject("Button_State") as IXUIButton;
			if(m_Button_State == null){Debug.Log("Button_State is null!");}
			// Each slot path names all of its ancestors, so a node renamed in the hierarchy breaks
			// every lookup beneath it at once. For example, a renamed Monster1 would null all nine
			// slot-1 fields.
			m_Button_Challenge1 = FindUIObject("List_Team/Monster1/Button_Challenge1") as IXUIButton;
			if(m_Button_Challenge1 == null){Debug.Log("Button_Challenge1 is null!");}
			// Static_Award1 is resolved as a child of Button_Challenge1, so this lookup depends on
			// the button node staying at that path as well as its own.
			m_Static_Award1 = FindUIObject("List_Team/Monster1/Button_Challenge1/Static_Award1") as IXUIButton;
			if(m_Static_Award1 == null){Debug.Log("Static_Award1 is null!");}
			m_Button_Challenge2 = FindUIObject("List_Team/Monster2/Button_Challenge2") as IXUIButton;
			if(m_Button_Challenge2 == null){Debug.Log("Button_Challenge2 is null!");}
			m_Static_Award2 = FindUIObject("List_Team/Monster2/Button_Challenge2/Static_Award2") as IXUIButton;
			if(m_Static_Award2 == null){Debug.Log("Static_Award2 is null!");}
			m_Button_Challenge3 = FindUIObject("List_Team/Monster3/Button_Challenge3") as IXUIButton;
			if(m_Button_Challenge3 == null){Debug.Log("Button_Challenge3 is null!");}
			m_Static_Award3 = FindUIObject("List_Team/Monster3/Button_Challenge3/Static_Award3") as IXUIButton;
			if(m_Static_Award3 == null){Debug.Log("Static_Award3 is null!");}
			// Label_State is nested under Button_State, so moving the button node also loses this
			// label.
			m_Label_State = FindUIObject("Button_State/Label_State") as IXUILabel;
			if(m_Label_State == null){Debug.Log("Label_State is null!");}
			// The five Group_Label texts share one parent and are the only labels tied neither to
			// a slot nor to Button_State.
			m_Label_Completeness2 = FindUIObject("Group_Label/Label_Completeness2") as IXUILabel;
			if(m_Label_Completeness2 == null){Debug.Log("Label_Completeness2 is null!");}
			m_Label_JewelCost = FindUIObject("Group_Label/Label_JewelCost") as IXUILabel;
			if(m_Label_JewelCost == null){Debug.Log("Label_JewelCost is null!");}
			m_Label_LevelName = FindUIObject("Group_Label/Label_LevelName") as IXUILabel;
			if(m_Label_LevelName == null){Debug.Log("Label_LevelName is null!");}
			m_Label_SoulPower = FindUIObject("Group_Label/Label_SoulPower") as IXUILabel;
			if(m_Label_SoulPower == null){Debug.Log("Label_SoulPower is null!");}
			m_Label_Time = FindUIObject("Group_Label/Label_Time") as IXUILabel;
			if(m_Label_Time == null){Debug.Log("Label_Time is null!");}
			m_Label_NeedPower1 = FindUIObject("List_Team/Monster1/Label_NeedPower1") as IXUILabel;
			if(m_Label_NeedPower1 == null){Debug.Log("Label_NeedPower1 is null!");}
			m_Label_Star1 = FindUIObject("List_Team/Monster1/Label_Star1") as IXUILabel;
			if(m_Label_Star1 == null){Debug.Log("Label_Star1 is null!");}
			m_Label_MonsterName1 = FindUIObject("List_Team/Monster1/Label_MonsterName1") as IXUILabel;
			if(m_Label_MonsterName1 == null){Debug.Log("Label_MonsterName1 is null!");}
			// This is the deepest path in the dialog: the challenge label sits inside the award
			// node, which sits inside the challenge button, four levels below List_Team.
			m_Label_Challenge1 = FindUIObject("List_Team/Monster1/Button_Challenge1/Static_Award1/Label_Challenge1") as IXUILabel;
			if(m_Label_Challenge1 == null){Debug.Log("Label_Challenge1 is null!");}
			m_Label_SoulValue1 = FindUIObject("List_Team/Monster1/Label_SoulValue1") as IXUILabel;
			if(m_Label_SoulValue1 == null){Debug.Log("Label_SoulValue1 is null!");}
			m_Label_NeedPower2 = FindUIObject("List_Team/Monster2/Label_NeedPower2") as IXUILabel;
			if(m_Label_NeedPower2 == null){Debug.Log("Label_NeedPower2 is null!");}
			m_Label_Star2 = FindUIObject("List_Team/Monster2/Label_Star2") as IXUILabel;
			if(m_Label_Star2 == null){Debug.Log("Label_Star2 is null!");}
			m_Label_MonsterName2 = FindUIObject("List_Team/Monster2/Label_MonsterName2") as IXUILabel;
			if(m_Label_MonsterName2 == null){Debug.Log("Label_MonsterName2 is null!");}
			m_Label_Challenge2 = FindUIObject("List_Team/Monster2/Button_Challenge2/Static_Award2/Label_Challenge2") as IXUILabel;
			if(m_Label_Challenge2 == null){Debug.Log("Label_Challenge2 is null!");}
			m_Label_SoulValue2 = FindUIObject("List_Team/Monster2/Label_SoulValue2") as IXUILabel;
			if(m_Label_SoulValue2 == null){Debug.Log("Label_SoulValue2 is null!");}
			m_Label_NeedPower3 = FindUIObject("List_Team/Monster3/Label_NeedPower3") as IXUILabel;
			if(m_Label_NeedPower3 == null){Debug.Log("Label_NeedPower3 is null!");}
			m_Label_Star3 = FindUIObject("List_Team/Monster3/Label_Star3") as IXUILabel;
			if(m_Label_Star3 == null){Debug.Log("Label_Star3 is null!");}
			m_Label_MonsterName3 = FindUIObject("List_Team/Monster3/Label_MonsterName3") as IXUILabel;
			if(m_Label_MonsterName3 == null){Debug.Log("Label_MonsterName3 is null!");}
			m_Label_Challenge3 = FindUIObject("List_Team/Monster3/Button_Challenge3/Static_Award3/Label_Challenge3") as IXUILabel;
			if(m_Label_Challenge3 == null){Debug.Log("Label_Challenge3 is null!");}
			m_Label_SoulValue3 = FindUIObject("List_Team/Monster3/Label_SoulValue3") as IXUILabel;
			if(m_Label_SoulValue3 == null){Debug.Log("Label_SoulValue3 is null!");}
			m_Completeness2 = FindUIObject("Completeness2") as IXUIProgress;
			if(m_Completeness2 == null){Debug.Log("Completeness2 is null!");}
			// Each BG sprite is two levels under ModelN (ModelN/Sprite_BG/Sprite_BGN), while the
			// monster picture is a direct child of ModelN. The two lookups are independent even
			// though they share that parent.
			m_Sprite_BG1 = FindUIObject("List_Team/Monster1/Model1/Sprite_BG/Sprite_BG1") as IXUISprite;
			if(m_Sprite_BG1 == null){Debug.Log("Sprite_BG1 is null!");}
			m_Sprite_BG2 = FindUIObject("List_Team/Monster2/Model2/Sprite_BG/Sprite_BG2") as IXUISprite;
			if(m_Sprite_BG2 == null){Debug.Log("Sprite_BG2 is null!");}
			m_Sprite_BG3 = FindUIObject("List_Team/Monster3/Model3/Sprite_BG/Sprite_BG3") as IXUISprite;
			if(m_Sprite_BG3 == null){Debug.Log("Sprite_BG3 is null!");}
			m_Jewel_Sprite = FindUIObject("XXX_MainFrame/Jewel_Sprite") as IXUISprite;
			if(m_Jewel_Sprite == null){Debug.Log("Jewel_Sprite is null!");}
			m_Money_Sprite = FindUIObject("XXX_MainFrame/Money_Sprite") as IXUISprite;
			if(m_Money_Sprite == null){Debug.Log("Money_Sprite is null!");}
			m_Texture_Monster1 = FindUIObject("List_Team/Monster1/Model1/Texture_Monster1") as IXUIPicture;
			if(m_Texture_Monster1 == null){Debug.Log("Texture_Monster1 is null!");}
			m_Texture_Monster2 = FindUIObject("List_Team/Monster2/Model2/Texture_Monster2") as IXUIPicture;
			if(m_Texture_Monster2 == null){Debug.Log("Texture_Monster2 is null!");}
			m_Texture_Monster3 = FindUIObject("List_Team/Monster3/Model3/Texture_Monster3") as IXUIPicture;
			if(m_Texture_Monster3 == null){Debug.Log("Texture_Monster3 is null!");}
            // Null fields are backfilled only when the UIManager singleton reports
            // ProtectionEnabled. Otherwise every field logged above stays null, and any later
            // member access through it throws NullReferenceException.
            if (Singleton<UIManager>.singleton.ProtectionEnabled)
            {
                HandleNullException();
            }
		}

        /// <summary>
        /// Visits the same 40 fields in the same order as Init. For each one still null, it logs a
        /// warning naming the dialog and widget, then assigns what UIManager.GetComponent returns
        /// for the concrete type name, cast to the field's interface. Non-null fields are never
        /// reassigned, so fields bound by Init are left as they are.
        /// </summary>
        public void HandleNullException()
        {
            // With protection on, a missing widget is reported twice: once by Debug.Log in Init
            // and again here as a warning.
            if (m_Button_Add == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Button_Add------ is null. ");
                // The type name string must match the field's interface, as XUIButton does for
                // IXUIButton. A result that does not implement the interface is turned into null
                // by as, and the field then stays null with no further message.
                m_Button_Add = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Button_Close == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Button_Close------ is null. ");
                m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Button_GetList == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Button_GetList------ is null. ");
                m_Button_GetList = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Button_State == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Button_State------ is null. ");
                m_Button_State = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Button_Challenge1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Button_Challenge1------ is null. ");
                m_Button_Challenge1 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Static_Award1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Static_Award1------ is null. ");
                m_Static_Award1 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Button_Challenge2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Button_Challenge2------ is null. ");
                m_Button_Challenge2 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Static_Award2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Static_Award2------ is null. ");
                m_Static_Award2 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Button_Challenge3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Button_Challenge3------ is null. ");
                m_Button_Challenge3 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            if (m_Static_Award3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Static_Award3------ is null. ");
                m_Static_Award3 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
            }

            // From here the fallbacks switch to XUILabel for the 21 label fields.
            if (m_Label_State == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_State------ is null. ");
                m_Label_State = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Completeness2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Completeness2------ is null. ");
                m_Label_Completeness2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_JewelCost == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_JewelCost------ is null. ");
                m_Label_JewelCost = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_LevelName == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_LevelName------ is null. ");
                m_Label_LevelName = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_SoulPower == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_SoulPower------ is null. ");
                m_Label_SoulPower = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Time == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Time------ is null. ");
                m_Label_Time = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_NeedPower1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_NeedPower1------ is null. ");
                m_Label_NeedPower1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Star1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Star1------ is null. ");
                m_Label_Star1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_MonsterName1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_MonsterName1------ is null. ");
                m_Label_MonsterName1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Challenge1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Challenge1------ is null. ");
                m_Label_Challenge1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_SoulValue1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_SoulValue1------ is null. ");
                m_Label_SoulValue1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_NeedPower2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_NeedPower2------ is null. ");
                m_Label_NeedPower2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Star2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Star2------ is null. ");
                m_Label_Star2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_MonsterName2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_MonsterName2------ is null. ");
                m_Label_MonsterName2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Challenge2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Challenge2------ is null. ");
                m_Label_Challenge2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_SoulValue2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_SoulValue2------ is null. ");
                m_Label_SoulValue2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_NeedPower3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_NeedPower3------ is null. ");
                m_Label_NeedPower3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Star3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Star3------ is null. ");
                m_Label_Star3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_MonsterName3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_MonsterName3------ is null. ");
                m_Label_MonsterName3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_Challenge3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_Challenge3------ is null. ");
                m_Label_Challenge3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            if (m_Label_SoulValue3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Label_SoulValue3------ is null. ");
                m_Label_SoulValue3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
            }

            // Completeness2 is the single progress field, so it is the only one backfilled from
            // XUIProgress.
            if (m_Completeness2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Completeness2------ is null. ");
                m_Completeness2 = Singleton<UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
            }

            // All five sprites, including Jewel_Sprite and Money_Sprite, fall back to XUISprite.
            if (m_Sprite_BG1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Sprite_BG1------ is null. ");
                m_Sprite_BG1 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
            }

            if (m_Sprite_BG2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Sprite_BG2------ is null. ");
                m_Sprite_BG2 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
            }

            if (m_Sprite_BG3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Sprite_BG3------ is null. ");
                m_Sprite_BG3 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
            }

            if (m_Jewel_Sprite == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Jewel_Sprite------ is null. ");
                m_Jewel_Sprite = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
            }

            if (m_Money_Sprite == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Money_Sprite------ is null. ");
                m_Money_Sprite = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
            }

            // Pictures fall back to XUIPicture. As with every type name in this method, the string
            // differs from the field's interface only by the leading I.
            if (m_Texture_Monster1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Texture_Monster1------ is null. ");
                m_Texture_Monster1 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
            }

            if (m_Texture_Monster2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Texture_Monster2------ is null. ");
                m_Texture_Monster2 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
            }

            if (m_Texture_Monster3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevel : Texture_Monster3------ is null. ");
                m_Texture_Monster3 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
            }

        }
		
	#endregion
}
