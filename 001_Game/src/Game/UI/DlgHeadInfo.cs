/*
 * The name, server, title and HP bar over each character's head, one list item per character,
 * kept at the head's screen point every frame; plus one boss talk and one pet talk bubble. Items
 * of removed characters are pooled for the next character and freed by CleanMemory.
 */
using System.Collections.Generic;
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgHeadInfo : DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>
    {
        private readonly Dictionary<Character, IXUIListItem> m_dicHeads = new Dictionary<Character, IXUIListItem>();
        private readonly List<Character> m_listCharacters = new List<Character>();
        private readonly Stack<IXUIListItem> m_stackFree = new Stack<IXUIListItem>();

        public override string fileName { get { return "DlgHeadInfo.UI"; } }
        public override bool Persist { get { return true; } }

        public override void Init()
        {
            m_dicHeads.Clear();
            m_stackFree.Clear();
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Group_BossTalk.SetVisible(false);
            uiBehaviour.m_Group_PetTalk.SetVisible(false);
            Refresh();
        }

        protected override void OnRefresh()
        {
            foreach (Character character in m_listCharacters)
            {
                Refresh(character);
            }
        }

        public void AddPlayer(Character character)
        {
            Refresh(character);
        }

        public void UpdateHeadInfo(Character character)
        {
            Refresh(character);
        }

        public void Refresh(Character character)
        {
            if (null == character)
            {
                return;
            }
            if (!m_listCharacters.Contains(character))
            {
                m_listCharacters.Add(character);
            }
            if (!Prepared)
            {
                return;
            }
            IXUIListItem item;
            if (!m_dicHeads.TryGetValue(character, out item))
            {
                item = m_stackFree.Count > 0 ? m_stackFree.Pop() : uiBehaviour.m_List_HeadInfo.AddListItem();
                if (null == item)
                {
                    return;
                }
                m_dicHeads[character] = item;
            }
            item.Data = character;
            item.SetVisible(character.ShowHeadInfo);
            IXUILabel labelName = item.GetUIObject("Label_Name") as IXUILabel;
            if (null != labelName)
            {
                labelName.SetText(character.Name ?? string.Empty);
                labelName.Color = character.NameColor;
                labelName.SetVisible(character.ShowName);
            }
            IXUILabel labelServer = item.GetUIObject("Label_Server") as IXUILabel;
            if (null != labelServer)
            {
                labelServer.SetText(character.ServerName ?? string.Empty);
                labelServer.SetVisible(character.ShowServerName);
            }
            IXUILabel labelTitle = item.GetUIObject("Label_Title") as IXUILabel;
            if (null != labelTitle)
            {
                labelTitle.SetText(character.TitleName ?? string.Empty);
                labelTitle.Color = character.TitleColor;
                labelTitle.SetVisible(character.ShowTitle);
            }
            IXUIProgress progressHp = item.GetUIObject("ProgressBar_Hp") as IXUIProgress;
            if (null != progressHp)
            {
                progressHp.value = character.HpMax > 0 ? Mathf.Clamp01((float)character.Hp / character.HpMax) : 0f;
                progressHp.Color = character.HpColor;
                progressHp.SetVisible(character.ShowHp);
            }
        }

        public void DelPlayer(Character character)
        {
            m_listCharacters.Remove(character);
            IXUIListItem item;
            if (null != character && m_dicHeads.TryGetValue(character, out item))
            {
                m_dicHeads.Remove(character);
                item.Data = null;
                item.SetVisible(false);
                m_stackFree.Push(item);
            }
        }

        // Frees the pooled items of removed characters.
        public void CleanMemory()
        {
            while (m_stackFree.Count > 0)
            {
                IXUIListItem item = m_stackFree.Pop();
                if (Prepared)
                {
                    uiBehaviour.m_List_HeadInfo.DelListItem(item);
                }
            }
        }

        public void ToggleAll()
        {
            SetVisible(!IsVisible());
        }

        public void ShowBossTalk(string strTalk, uint uiMonsterId)
        {
            if (Prepared)
            {
                uiBehaviour.m_Label_BossTalk.SetText(strTalk);
                uiBehaviour.m_Group_BossTalk.SetVisible(true);
            }
        }

        public bool IsBossTalkShow()
        {
            return Prepared && uiBehaviour.m_Group_BossTalk.IsVisible();
        }

        public void HideBossTalk()
        {
            if (Prepared)
            {
                uiBehaviour.m_Group_BossTalk.SetVisible(false);
            }
        }

        public void ShowPetTalk(string strTalk)
        {
            if (Prepared)
            {
                uiBehaviour.m_Label_PetTalk.SetText(strTalk);
                uiBehaviour.m_Group_PetTalk.SetVisible(true);
            }
        }

        public void HidePetTalk()
        {
            if (Prepared)
            {
                uiBehaviour.m_Group_PetTalk.SetVisible(false);
            }
        }

        // Keeps each head item at its character's head point on screen.
        public override void Update()
        {
            Camera uiCamera = ServiceLocator<UIFactory>.Get().GetCamera();
            if (null == Camera.mainCamera || null == uiCamera)
            {
                return;
            }
            foreach (KeyValuePair<Character, IXUIListItem> pair in m_dicHeads)
            {
                Vector3 pos = pair.Key.Pos;
                pos.y = pos.y + pair.Key.Height;
                Vector3 worldPos = uiCamera.ScreenToWorldPoint(Camera.mainCamera.WorldToScreenPoint(pos));
                Transform trans = pair.Value.gameObject.transform;
                trans.position = worldPos;
                Vector3 localPos = trans.localPosition;
                localPos.z = 0;
                trans.localPosition = localPos;
            }
        }
    }
}
