/*
 * Collects the gem-combining window's widgets (three buttons, three lists, five labels and three
 * sprites) into public fields for a dialog class to read. Init looks each one up by its path under
 * the panel and logs any that are absent. When UIManager protection is enabled,
 * HandleNullException then replaces each null field with a component of the same widget type taken
 * from UIManager. Init must finish its lookups before that replacement pass, and both must run
 * before anything reads the fields.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game;
using Game.UI.Tutorial;

public class DlgCompoundBehaviour: XUIPanel
{
       public IXUIButton m_Button_Compound;
       public IXUIButton m_Button_Cancel;
       public IXUIButton m_Button_Close;
       public IXUIList m_Group_Gem;
       public IXUIList m_List_Date1;
       public IXUIList m_List_Date2;
       public IXUILabel m_Label_MoneyCost;
       public IXUILabel m_Label_Title;
       public IXUILabel m_Label_Title1;
       public IXUILabel m_Label_Num;
       public IXUILabel m_Label_Money;
       /// <summary>
       /// BG1 and BG2 sit under Group_MainScale while BG3 sits under Money, so moving any of them
       /// in the UI resource changes the path its lookup needs.
       /// </summary>
       public IXUISprite m_Sprite_BG1;
       public IXUISprite m_Sprite_BG2;
       public IXUISprite m_Sprite_BG3;
   public override void Init()
   {
      base.Init();

      // The as-cast yields null both when the lookup finds nothing and when the object found is
      // not a button, so either case ends in the log line.
      m_Button_Compound = FindUIObject("Button_Compound") as IXUIButton;
      if(m_Button_Compound==null){
         Debug.Log("Button_Compound is null!");
      }

      m_Button_Cancel = FindUIObject("Button_Cancel") as IXUIButton;
      if(m_Button_Cancel==null){
         Debug.Log("Button_Cancel is null!");
      }

      m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
      if(m_Button_Close==null){
         Debug.Log("Button_Close is null!");
      }

      // The gem group and the two date lists use bare names, while the labels below are prefixed
      // by their group, so regrouping a label means updating its path here.
      m_Group_Gem = FindUIObject("Group_Gem") as IXUIList;
      if(m_Group_Gem==null){
         Debug.Log("Group_Gem is null!");
      }

      m_List_Date1 = FindUIObject("List_Date1") as IXUIList;
      if(m_List_Date1==null){
         Debug.Log("List_Date1 is null!");
      }

      m_List_Date2 = FindUIObject("List_Date2") as IXUIList;
      if(m_List_Date2==null){
         Debug.Log("List_Date2 is null!");
      }

      // Each label path starts with its group object; Group_Cost, Group_Info, Group_Num and Money
      // must keep these names for the lookups to succeed.
      m_Label_MoneyCost = FindUIObject("Group_Cost/Label_MoneyCost") as IXUILabel;
      if(m_Label_MoneyCost==null){
         Debug.Log("Label_MoneyCost is null!");
      }

      m_Label_Title = FindUIObject("Group_Info/Label_Title") as IXUILabel;
      if(m_Label_Title==null){
         Debug.Log("Label_Title is null!");
      }

      m_Label_Title1 = FindUIObject("Group_Info/Label_Title1") as IXUILabel;
      if(m_Label_Title1==null){
         Debug.Log("Label_Title1 is null!");
      }

      m_Label_Num = FindUIObject("Group_Num/Label_Num") as IXUILabel;
      if(m_Label_Num==null){
         Debug.Log("Label_Num is null!");
      }

      m_Label_Money = FindUIObject("Money/Label_Money") as IXUILabel;
      if(m_Label_Money==null){
         Debug.Log("Label_Money is null!");
      }

      m_Sprite_BG1 = FindUIObject("Group_MainScale/Sprite_BG1") as IXUISprite;
      if(m_Sprite_BG1==null){
         Debug.Log("Sprite_BG1 is null!");
      }

      m_Sprite_BG2 = FindUIObject("Group_MainScale/Sprite_BG2") as IXUISprite;
      if(m_Sprite_BG2==null){
         Debug.Log("Sprite_BG2 is null!");
      }

      m_Sprite_BG3 = FindUIObject("Money/Sprite_BG3") as IXUISprite;
      if(m_Sprite_BG3==null){
         Debug.Log("Sprite_BG3 is null!");
      }

	  // Read once per Init; switching protection on afterwards does not touch fields already
	  // bound.
	  if(UIManager.singleton.ProtectionEnabled)
      {
          HandleNullException();
      }
   }

   /// <summary>
   /// Substitutes keep each field's kind: buttons get an XUIButton, lists an XUIList, labels an
   /// XUILabel, sprites an XUISprite. The type-name string and the cast must agree, or the field
   /// stays null even after this pass.
   /// </summary>
   public void HandleNullException()
   {
                if(m_Button_Compound == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Button_Compound------ is null. ");
                     // Every button substitute comes from the same GetComponent call, so several
                     // null buttons can end up sharing one component, and handlers registered on
                     // them land on that one object.
                     m_Button_Compound = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button_Cancel == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Button_Cancel------ is null. ");
                     m_Button_Cancel = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button_Close == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Button_Close------ is null. ");
                     m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Group_Gem == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Group_Gem------ is null. ");
                     // Each warning names both the dialog and the widget, so the log shows which
                     // resource entry disagrees with this code.
                     m_Group_Gem = UIManager.singleton.GetComponent("XUIList") as IXUIList;
                } 
                if(m_List_Date1 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : List_Date1------ is null. ");
                     m_List_Date1 = UIManager.singleton.GetComponent("XUIList") as IXUIList;
                } 
                if(m_List_Date2 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : List_Date2------ is null. ");
                     m_List_Date2 = UIManager.singleton.GetComponent("XUIList") as IXUIList;
                } 
                if(m_Label_MoneyCost == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Label_MoneyCost------ is null. ");
                     m_Label_MoneyCost = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
                } 
                if(m_Label_Title == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Label_Title------ is null. ");
                     m_Label_Title = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
                } 
                if(m_Label_Title1 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Label_Title1------ is null. ");
                     m_Label_Title1 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
                } 
                if(m_Label_Num == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Label_Num------ is null. ");
                     m_Label_Num = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
                } 
                if(m_Label_Money == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Label_Money------ is null. ");
                     m_Label_Money = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
                } 
                if(m_Sprite_BG1 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Sprite_BG1------ is null. ");
                     m_Sprite_BG1 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
                } 
                if(m_Sprite_BG2 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Sprite_BG2------ is null. ");
                     m_Sprite_BG2 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
                } 
                // After this last check every field holds either the found widget or a UIManager
                // substitute, unless GetComponent also returned nothing.
                if(m_Sprite_BG3 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompound : Sprite_BG3------ is null. ");
                     m_Sprite_BG3 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
                } 
            } 
      }
