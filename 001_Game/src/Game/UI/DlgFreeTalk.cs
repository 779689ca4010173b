/*
 * Drives a scripted conversation. TalkId selects a MissionConversation entry, and TaskLogic fills
 * one side of the dialog with that entry's speaker name, line and head texture, plus an optional
 * list of reply options. Clicking the background sprite either advances to the entry's NextScript
 * or, when there is no next line and no options, ends the talk through ItemManager and hides the
 * dialog. Choosing an option ends the talk with that option's one-based position. Showing the
 * dialog hides DlgNpcTalk.
 */
using UnityEngine; 
using System;
using Game.UI.UICommon;
using Game.UI;
using App.Configuration;
using App.Tiles;
using Flags;
using Gameplay;
using Localization;

namespace Game.UI
{
    public class DlgFreeTalk : DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>
    {
        private int _startScriptID;

        public int TalkId
        {
            get { return _startScriptID; }
            set { _startScriptID = value; }
        }

        public override string fileName
        {
            get { return "Dlg_FreeTalk"; }
        }

        public override bool Persist
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Showing first hides DlgNpcTalk if it is visible. Hiding clears both head pictures, but
        /// only once the dialog is Prepared.
        /// </summary>
        public override void SetVisible(bool tf)
        {
            base.SetVisible(tf);
            if (tf)
            {
                if (DlgNpcTalk.singleton.IsVisible())
                {
                    DlgNpcTalk.singleton.SetVisible(false);
                }
            }
            else
            {
                if (Prepared)
                {
                    _uis.m_Sprite_HeadLeft.Clear();
                    _uis.m_Sprite_HeadRight.Clear();
                }
            }
        }

        /// <summary>
        /// Each preparation rebuilds the content from the current TalkId, so TalkId must be set
        /// before the dialog is prepared.
        /// </summary>
        protected override void OnPrepare()
        {
            TaskLogic();
        }        

        private void TaskLogic()
        {
            // A TalkId of zero or less, or one with no MissionConversation entry, leaves every
            // widget as it was.
            if (TalkId > 0)
            {
                MissionConversation temp = MissionConversation.MgrSingleton.GetMisConversation(TalkId);
                if (temp != null)
                {

                    // isMale decides the side: 0 shows only the left name, line and head, and any
                    // other value shows only the right ones.
                    _uis.m_Label_NpcNameLeft.SetVisible(temp.isMale == 0);
                    _uis.m_Label_NpcTalkLeft.SetVisible(temp.isMale == 0);
                    _uis.m_Sprite_HeadLeft.SetVisible(temp.isMale == 0);
                    _uis.m_Label_NpcNameRight.SetVisible(temp.isMale != 0);
                    _uis.m_Label_NpcTalkRight.SetVisible(temp.isMale != 0);
                    _uis.m_Sprite_HeadRight.SetVisible(temp.isMale != 0);
                    
                    string headName = temp.HeadName;
                    // For player lines, the head texture comes from headLocation, indexed by the
                    // main player's profession ID and current type, instead of from the entry's
                    // HeadName.
                    if (temp.isPlayer)
                    {
                        headName = AttributeFormatter.headLocation[GameContext.GetMainPlayer().GetProfessionID(), GameContext.GetMainPlayer().GetCurType()];
                    }

                    if (temp.isMale == 0)
                    {
                        _uis.m_Label_NpcNameLeft.SetText(temp.Name);
                        _uis.m_Label_NpcTalkLeft.SetText(temp.Script);
                        _uis.m_Sprite_HeadLeft.SetTexture(headName);
                    }
                    else
                    {
                        _uis.m_Label_NpcNameRight.SetText(temp.Name);
                        _uis.m_Label_NpcTalkRight.SetText(temp.Script);
                        _uis.m_Sprite_HeadRight.SetTexture(headName);
                    }

                    // The list is emptied before the early return, so an entry without options
                    // never shows items left over from an earlier entry.
                    _uis.m_List_Script.Clear();
                    if (temp.Options == null || temp.Options.Count <= 0 || string.IsNullOrEmpty(temp.Options[0]) || temp.Options[0] == StringTable.ResourceString22())
                    {
                        _uis.m_List_Script.SetVisible(false);
                        return;
                    }

                    _uis.m_List_Script.SetVisible(true);

                    IXUIListItem itm      = null;                    

                    foreach (string item in temp.Options)
                    {
                        // Options are read up to the first empty entry or the first one equal to
                        // ResourceString22; nothing after that point is added.
                        if (string.IsNullOrEmpty(item) || item == StringTable.ResourceString22())
                        {
                            break;
                        }
                        itm = _uis.m_List_Script.AddListItem();
                        if (itm != null)
                        {
                            // Column 0u of each new item receives the option text. The item's
                            // Index later becomes the choice passed to EndTalking.
                            itm.SetText(0u, item);
                        }
                    }
                }
            }
        }        

        public override void RegisterEvent()
        {
            _uis.m_Sprite_BGStretch.RegisterSpriteClickEventHandler(FreeTalkClick);
            _uis.m_List_Script.RegisterListOnClickEventHandler(ScriptListOnClick);
        }

        /// <summary>
        /// The sprite argument is never read, which is what lets AdvanceTalk pass null. When the
        /// entry has options and no NextScript, a click does nothing, and the talk ends only
        /// through the option list.
        /// </summary>
        private bool FreeTalkClick(IXUISprite sp)
        {
            MissionConversation temp = MissionConversation.MgrSingleton.GetMisConversation(TalkId);
            if (temp != null)
            {
                if (temp.NextScript != 0)
                {
                    // TalkId is rewritten before TaskLogic runs again, so later clicks and
                    // EndTalking act on the new entry.
                    TalkId = temp.NextScript;
                    TaskLogic();
                }                
                else
                {
                    if (temp.Options == null || temp.Options.Count <= 0 || string.IsNullOrEmpty(temp.Options[0]) || temp.Options[0] == StringTable.ResourceString22())
                    {
                        global::App.Tiles.ItemManager.Instance().EndTalking((uint)TalkId);
                        this.SetVisible(false);
                    }                    
                }
            }
            return true;
        }        

        public void AdvanceTalk()
        {
            if (IsVisible() && Prepared)
            {
                FreeTalkClick(null);
            }
        }

        private bool ScriptListOnClick(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }

            // Item indexes start at 0, so the first option is reported as choice 1 and the second
            // as choice 2.
            global::App.Tiles.ItemManager.Instance().EndTalking((uint)TalkId, item.Index + 1);
            this.SetVisible(false);
            return true;
        }
    }
}
