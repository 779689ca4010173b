/*
 * Binds the close button, four numbered buttons and the title sprite of the panel listing ways to
 * earn a progression rank. Each numbered button sits in its own GetWay group inside Group_GetWay,
 * and Init reaches it by that full path, logging any it cannot find. With UIManager protection on,
 * HandleNullException then puts a UIManager component in place of every field that stayed null.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game;
using Game.UI.Tutorial;

public class DlgBraveLevelGetWayBehaviour: XUIPanel
{
       public IXUIButton m_Button_Close;
       public IXUIButton m_Button1;
       public IXUIButton m_Button2;
       public IXUIButton m_Button3;
       public IXUIButton m_Button4;
       public IXUISprite m_Sprite_Title;
   public override void Init()
   {
      base.Init();

      m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
      if(m_Button_Close==null){
         Debug.Log("Button_Close is null!");
      }

      // Each button's number matches its GetWay container's number, so the fields follow the order
      // of the entries from Button1 to Button4.
      m_Button1 = FindUIObject("Group_GetWay/GetWay1/Button1") as IXUIButton;
      if(m_Button1==null){
         Debug.Log("Button1 is null!");
      }

      m_Button2 = FindUIObject("Group_GetWay/GetWay2/Button2") as IXUIButton;
      if(m_Button2==null){
         Debug.Log("Button2 is null!");
      }

      m_Button3 = FindUIObject("Group_GetWay/GetWay3/Button3") as IXUIButton;
      if(m_Button3==null){
         Debug.Log("Button3 is null!");
      }

      m_Button4 = FindUIObject("Group_GetWay/GetWay4/Button4") as IXUIButton;
      if(m_Button4==null){
         Debug.Log("Button4 is null!");
      }

      m_Sprite_Title = FindUIObject("Group_Scale/Sprite_Title") as IXUISprite;
      if(m_Sprite_Title==null){
         Debug.Log("Sprite_Title is null!");
      }

	  // Must follow all the lookups, since the replacement pass only touches fields that are still
	  // null.
	  if(UIManager.singleton.ProtectionEnabled)
      {
          HandleNullException();
      }
   }

   public void HandleNullException()
   {
                if(m_Button_Close == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelGetWay : Button_Close------ is null. ");
                     m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button1 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelGetWay : Button1------ is null. ");
                     m_Button1 = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button2 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelGetWay : Button2------ is null. ");
                     m_Button2 = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button3 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelGetWay : Button3------ is null. ");
                     m_Button3 = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button4 == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelGetWay : Button4------ is null. ");
                     m_Button4 = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                // The title gets a sprite substitute, not a button, so the component still fits
                // its field's type.
                if(m_Sprite_Title == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelGetWay : Sprite_Title------ is null. ");
                     m_Sprite_Title = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
                } 
            } 
      }
