/*
 * Binds the widgets of a friend-request prompt and, below it, drives a tower-skip dialog. The
 * panel's Init looks up each widget by its path and logs any that are absent. When UIManager
 * protection is on, HandleNullException then gives every null field a component from UIManager, so
 * later code gets an object instead of null. DlgEndlessTowerOneKeyRush hooks up its three buttons
 * and fills its labels from GameConfig and the EndlessTower state. It sends one of two skip
 * requests after checking floor limits and, for the higher tier, the membership level and a
 * confirmation.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game;
using Game.UI.Tutorial;

public class DlgFriendConfirmBoxBehaviour: XUIPanel
{
       public IXUIButton m_Button_AddFriend;
       public IXUIButton m_Button_Close;
       public IXUIButton m_Button_SeePlayer;
       public IXUILabel m_Label_TargetName;
       public IXUISprite m_Sprite_Tip_BG;
   public override void Init()
   {
      base.Init();

      m_Button_AddFriend = FindUIObject("Button_AddFriend") as IXUIButton;
      // A missing widget is only logged here; the field stays null unless protection is on.
      if(m_Button_AddFriend==null){
         Debug.Log("Button_AddFriend is null!");
      }

      m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
      if(m_Button_Close==null){
         Debug.Log("Button_Close is null!");
      }

      m_Button_SeePlayer = FindUIObject("Button_SeePlayer") as IXUIButton;
      if(m_Button_SeePlayer==null){
         Debug.Log("Button_SeePlayer is null!");
      }

      m_Label_TargetName = FindUIObject("Label_TargetName") as IXUILabel;
      if(m_Label_TargetName==null){
         Debug.Log("Label_TargetName is null!");
      }

      // The slash descends through the Sprite_Tip child, so renaming or moving that object in the
      // UI resource makes this lookup come back empty.
      m_Sprite_Tip_BG = FindUIObject("Sprite_Tip/Sprite_Tip_BG") as IXUISprite;
      if(m_Sprite_Tip_BG==null){
         Debug.Log("Sprite_Tip_BG is null!");
      }

	  // Runs after every lookup so it sees the full set of nulls; without protection a null field
	  // is left for later code to meet.
	  if(UIManager.singleton.ProtectionEnabled)
      {
          HandleNullException();
      }
   }

   /// <summary>
   /// Each check stands alone, so any subset of fields can be replaced while found widgets are left
   /// untouched. The substitute comes from UIManager.singleton.GetComponent with the widget's type
   /// name, so it belongs to UIManager's object rather than this panel.
   /// </summary>
   public void HandleNullException()
   {
                if(m_Button_AddFriend == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendConfirmBox : Button_AddFriend------ is null. ");
                     m_Button_AddFriend = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button_Close == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendConfirmBox : Button_Close------ is null. ");
                     m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Button_SeePlayer == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendConfirmBox : Button_SeePlayer------ is null. ");
                     m_Button_SeePlayer = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
                } 
                if(m_Label_TargetName == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendConfirmBox : Label_TargetName------ is null. ");
                     m_Label_TargetName = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
                } 
                if(m_Sprite_Tip_BG == null)
                {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendConfirmBox : Sprite_Tip_BG------ is null. ");
                     m_Sprite_Tip_BG = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
                } 
            } 
      }
namespace Game.UI
{
    using System.Runtime.CompilerServices;
    using Game.UI.UICommon;
    using UnityEngine;

    /// <summary>
    /// The generic arguments pair this dialog with its behaviour panel, reached through
    /// base.uiBehaviour, whose fields supply every button and label used below.
    /// </summary>
    public class DlgEndlessTowerOneKeyRush : DlgBase<DlgEndlessTowerOneKeyRush, DlgEndlessTowerOneKeyRushBehaviour>
    {
        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Handlers attach to the behaviour's button fields, so the behaviour's Init must already
        /// have bound them.
        /// </summary>
        public override void RegisterEvent()
        {
            base.uiBehaviour.m_Button_VIP1Use.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnVip1Use));
            base.uiBehaviour.m_Button_VIP7Use.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnVip7Use));
            base.uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClose));
        }

        public bool OnClose(IXUIButton iButton)
        {
            base.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Callback for the confirmation box: a yes sends the higher-tier skip request, a no only
        /// hides this dialog and sends nothing.
        /// </summary>
        public void UseVipHigh(bool bRet)
        {
            if (bRet)
            {
                Game.Logic.EndlessTower.Instance.SendHigherVipUse();
            }
            else
            {
                this.OnClose(null);
            }
        }

        public bool OnVip7Use(IXUIButton iButton)
        {
            // The tier check comes first, so a player below HigherVip is told the required level
            // even when also at the floor limit.
            if (PlayerRole.Instance.VipLv < GameConfig.Instance.HigherVip)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Tower_OneKeyRush_InvalidVip"), GameConfig.Instance.HigherVip));
                return true;
            }
            // Compares the current floor, not the weekly best shown by RefreshImplement; a floor
            // equal to OneKeyRushMaxTower is already refused.
            if (Game.Logic.EndlessTower.Instance.TowerInfo.m_dwCurrentTower >= GameConfig.Instance.OneKeyRushMaxTower)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_MaxHint"));
                return true;
            }
            // Nothing is sent yet: the request waits for UseVipHigh to receive the answer, and the
            // prompt quotes DirectTransferCost as the price.
            DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(string.Format(LocalString.Instance.Get("EndlessTower_UseHighVip"), GameConfig.Instance.DirectTransferCost), new DlgWorldBossConfirmBox.CallBackHandler(this.UseVipHigh));
            return true;
        }

        public bool OnVip1Use(IXUIButton iButton)
        {
            // The lower tier has no level check and no confirmation, so once the floor is below
            // the limit the request goes out at once.
            if (Game.Logic.EndlessTower.Instance.TowerInfo.m_dwCurrentTower >= GameConfig.Instance.OneKeyRushMaxTower)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_MaxHint"));
                return true;
            }
            Game.Logic.EndlessTower.Instance.SendLowerVipUse();
            return true;
        }

        protected override void OnShow()
        {
            this.Refresh();
        }

        protected override void RefreshImplement()
        {
            // Money shows RandomTransferCost and Gold shows DirectTransferCost, the same value the
            // higher-tier confirmation quotes.
            base.uiBehaviour.m_Label_Money.SetText(GameConfig.Instance.RandomTransferCost.ToString());
            base.uiBehaviour.m_Label_Gold.SetText(GameConfig.Instance.DirectTransferCost.ToString());
            base.uiBehaviour.m_Label_VIP1.SetText(string.Format(LocalString.Instance.Get("Tower_RandomTansfer_Title"), GameConfig.Instance.RandTransLowerLevel, GameConfig.Instance.RandTransHigherLevel));
            // Without tower data the VIP7 label keeps whatever text it last had.
            if (Game.Logic.EndlessTower.Instance.TowerInfo != null)
            {
                // Example: with OneKeyRushMaxTower 50 and a weekly best of 29, the hint names
                // floor 30; a weekly best of 50 or more shows the cap instead.
                if (Game.Logic.EndlessTower.Instance.TowerInfo.m_dwWeekMaxTower >= GameConfig.Instance.OneKeyRushMaxTower)
                {
                    base.uiBehaviour.m_Label_VIP7.SetText(string.Format(LocalString.Instance.Get("Tower_OneKeyRush_Max"), GameConfig.Instance.OneKeyRushMaxTower));
                }
                else
                {
                    base.uiBehaviour.m_Label_VIP7.SetText(string.Format(LocalString.Instance.Get("EndlessTower_DirectTransHint"), Game.Logic.EndlessTower.Instance.TowerInfo.m_dwWeekMaxTower + 1));
                }
            }
        }

        public override string fileName
        {
            get
            {
                return "DlgEndlessTowerOneKeyRush.UI";
            }
        }
    }
}
