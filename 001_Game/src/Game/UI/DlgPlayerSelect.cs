/*
 * Drives the character-selection dialog from the role list Login received (Login.CharList).
 * OnShow calls Refresh. OnRefresh fills up to five list rows plus a create slot, then calls
 * _UpdateInfo, which fills the detail labels, shows either the delete or the cancel-delete button
 * and spawns a preview model under id 2u. Once that model loads, OnActiveRoleCameraCallback places
 * it over m_Texture_Role. Update keeps the deletion countdown label current, and selecting a row
 * reruns _UpdateInfo. Every path that finds no role list or an empty one calls OnBackClick, which
 * hides the dialog, and hiding removes the preview.
 */
using System;
using Game.UI.UICommon;
using UnityEngine;
using Dispatch;
using App.Configuration;
using App.Tiles;
using Flags;
using Gameplay;
using Localization;
using Session;

namespace Game.UI
{
    public class DlgPlayerSelect : DlgBase<DlgPlayerSelect, DlgPlayerSelectBehaviour>
    {
        const int HoursPerDay = 24;
        const int MinutesPerHour = 60;
        const int SecondsPerMinute = 60;
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2889();
            }
        }

        /// <summary>
        /// A panel without its layout (development mode) has no rows; it gets the layout's five, each with the parts
        /// that OnRefresh and RegisterEvent find by name: the role's group (name, level, portrait), the deletion mark
        /// and the create button.
        /// </summary>
        public override void Init()
        {
            GameObject row = new GameObject("Item");
            Transform have = RowPart(row.transform, StringTable.CachedString2890(), "XUIGroup");
            RowPart(have, StringTable.CachedString2159(), "XUILabel");
            RowPart(have, StringTable.CachedString2158(), "XUILabel");
            RowPart(have, StringTable.CachedString2245(), "XUIPicture");
            RowPart(row.transform, StringTable.CachedString2891(), "XUIGroup");
            RowPart(row.transform, StringTable.CachedString2892(), "XUIButton");
            for (int i = GetBehaviour().m_List_Player.Count; i < 5; i++)
            {
                GetBehaviour().m_List_Player.AddListItem(row);
            }
            UnityEngine.Object.Destroy(row);
        }

        static Transform RowPart(Transform parent, string name, string kind)
        {
            GameObject part = new GameObject(name);
            part.transform.parent = parent;
            part.AddComponent(kind);
            return part.transform;
        }

        public override bool HideStick()
        {
            return true;
        }

        /// <summary>
        /// Hiding always clears whatever _UpdateInfo spawned under id 2u, so the preview does not
        /// outlive the dialog. Showing spawns nothing here.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);

            if (visible == false)
            {
                ActorRegistry.Instance.RemoveSpawned(2u);
            }
        }

        /// <summary>
        /// Updates only the countdown label, not the buttons or the model, so the text keeps
        /// following GetRemainingCooldown between refreshes. It returns early on an out-of-range
        /// selection such as -1.
        /// </summary>
        public override void Update()
        {
            client.protocol.PtcG2CNtf_RoleList m = Game.Logic.Login.Instance.CharList;
            // With no stage or no characters there is nothing to show, so the dialog backs out,
            // which also removes the preview.
            if (m == null || m.m_oVecRoles.Count == 0)
            {
                OnBackClick(null);
                return;
            }

            int nIndex = GetBehaviour().m_List_Player.GetSelectedIndex();
            if (nIndex < 0 || nIndex >= m.m_oVecRoles.Count)
                return;

            client.protocol.ClientRoleInfo z = m.m_oVecRoles[nIndex];
            if (z == null || z.m_oCreateInfo == null)
                return;

            if (z.m_btIsDel > 0)
            {
                GetBehaviour().m_Label_DeleteTime.SetVisible(true);
                GetBehaviour().m_Label_DeleteTime.SetText(_GetDeleteTimeStr(nIndex));
            }
            else
            {
                GetBehaviour().m_Label_DeleteTime.SetVisible(false);
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        override protected void OnRefresh()
        {
            client.protocol.PtcG2CNtf_RoleList m = Game.Logic.Login.Instance.CharList;
            if (m == null || m.m_oVecRoles.Count == 0)
            {
                OnBackClick(null);
                return;
            }
            // Rows are capped at five and at the list's item count. Row i below the role count shows
            // that character, the row at exactly the role count becomes the create slot, and later
            // rows are hidden. With three characters and five rows, rows 0–2 show characters, row
            // 3 shows the create button and row 4 is hidden; with five characters there is no
            // create slot.
            for (int i = 0; i < 5 && i < GetBehaviour().m_List_Player.Count; ++i)
            {
                IXUIListItem item = GetBehaviour().m_List_Player.GetItemByIndex(i);

                // A missing item or sub-object ends the whole loop with break rather than skipping
                // the row, so every later row keeps whatever state it already had.
                if (item == null)
                    break;

                IXUIGroup group_have = item.GetUIObject(StringTable.CachedString2890()) as IXUIGroup;
                if (group_have == null)
                    break;
                IXUIGroup group_delete = item.GetUIObject(StringTable.CachedString2891()) as IXUIGroup;
                if (group_delete == null)
                    break;
                IXUIButton group_create = item.GetUIObject(StringTable.CachedString2892()) as IXUIButton;
                if (group_create == null)
                    break;
                if (i < m.m_oVecRoles.Count)
                {
                    item.SetVisible(true);

                    client.protocol.ClientRoleInfo z = m.m_oVecRoles[i];
                    // A null entry, or one whose create info is null, leaves the row visible with its
                    // three groups unchanged.
                    if (z != null && z.m_oCreateInfo != null)
                    {
                        group_have.SetVisible(true);
                        group_create.SetVisible(false);

                        // A positive m_btIsDel puts the row in the pending-deletion state. The same test
                        // drives the detail buttons in _UpdateInfo and the label in Update.
                        group_delete.SetVisible(z.m_btIsDel > 0);

                        IXUILabel uname = group_have.GetUIObject(StringTable.CachedString2159()) as IXUILabel;
                        if (uname != null)
                        {
                            // emv holds the name as UTF-8 bytes, which are decoded here and again
                            // in _UpdateInfo.
                            uname.SetText(Game.Data.Define.GetStringFromOctets(z.m_oCreateInfo.m_strName));
                        }
                        
                        IXUILabel unamelv = group_have.GetUIObject(StringTable.CachedString2158()) as IXUILabel;
                        if (unamelv != null)
                        {
                            unamelv.SetText(z.m_wLevel.ToString());
                        }
                        
                        IXUIPicture uav = group_have.GetUIObject(StringTable.CachedString2245()) as IXUIPicture;
                        if (uav != null)
                        {
                            // The portrait is picked from AttributeFormatter.del by the emw, emx
                            // pair, the same two values that _UpdateInfo later applies to the
                            // preview model.
                            uav.SetTexture(AttributeFormatter.del[z.m_oCreateInfo.m_btProfession, 0]);
                        }
                    }
                }
                else if (i == m.m_oVecRoles.Count)
                {
                    item.SetVisible(true);

                    group_have.SetVisible(false);
                    group_delete.SetVisible(false);
                    group_create.SetVisible(true);
                }
                else
                {
                    item.SetVisible(false);
                }
            }
            // Without a selection, _UpdateInfo would return early and show no details or model, so
            // row 0 is selected first. A selection that is still set is kept across refreshes.
            if (GetBehaviour().m_List_Player.GetSelectedIndex() == -1)
            {
                GetBehaviour().m_List_Player.SetSelectedIndex(0);
            }
            _UpdateInfo();
        }

        /// <summary>
        /// Rebuilds the detail panel for the selected row and respawns the preview model, and runs
        /// after every refresh and every row selection. Exactly one of Delete and CancelDelete is
        /// shown, chosen by the same m_btIsDel test the list rows use.
        /// </summary>
        void _UpdateInfo()
        {
            client.protocol.PtcG2CNtf_RoleList m = Game.Logic.Login.Instance.CharList;
            if (m == null || m.m_oVecRoles.Count == 0)
            {
                OnBackClick(null);
                return;
            }

            int nIndex = GetBehaviour().m_List_Player.GetSelectedIndex();
            if (nIndex < 0 || nIndex >= m.m_oVecRoles.Count)
                return;

            client.protocol.ClientRoleInfo z = m.m_oVecRoles[nIndex];
            if (z == null || z.m_oCreateInfo == null)
                return;

            GetBehaviour().m_Label_Name.SetText(Game.Data.Define.GetStringFromOctets(z.m_oCreateInfo.m_strName));
            GetBehaviour().m_Label_Lv.SetText(z.m_wLevel.ToString());

            
            if (z.m_btIsDel > 0)
            {
                GetBehaviour().m_Label_DeleteTime.SetVisible(true);
                GetBehaviour().m_Label_DeleteTime.SetText(_GetDeleteTimeStr(nIndex));

                GetBehaviour().m_ImageButton_Delete.SetVisible(false);
                GetBehaviour().m_ImageButton_CancelDelete.SetVisible(true);
            }
            else
            {
                GetBehaviour().m_Label_DeleteTime.SetVisible(false);

                GetBehaviour().m_ImageButton_Delete.SetVisible(true);
                GetBehaviour().m_ImageButton_CancelDelete.SetVisible(false);
            }

            // The model under id 2u is removed before a new one is spawned under the same id, so
            // switching rows replaces the preview instead of adding a second one. If the spawned
            // object is not a Player, roleUiObj is null and no appearance values are applied.
            ActorRegistry.Instance.RemoveSpawned(2u);
            var roleUiObj = ActorRegistry.Instance.SpawnEntity(2u, 2, new EntityBase.ModelLoadCallback(OnActiveRoleCameraCallback)) as Flags.Player;
            if (roleUiObj != null)
            {
                roleUiObj.SetProfession(Convert.ToUInt16(z.m_oCreateInfo.m_btProfession));
                roleUiObj.Refresh();
                roleUiObj.A(z.m_wDressID);
            }
        }

        /// <summary>
        /// Runs when the model spawned in _UpdateInfo finishes loading, which may be after the
        /// dialog's state has changed. It returns early until the dialog is Prepared. It activates
        /// the model only if the dialog is visible at that moment, so a load that completes after
        /// hiding leaves the model inactive.
        /// </summary>
        void OnActiveRoleCameraCallback(EntityBase ruo)
        {
            if (!Prepared)
                return;

            if (ruo == null || ruo.F() == null)
                return;

            ruo.F().SetActive(IsVisible());

            var au = ruo.e();
            if (au != null)
            {
                // The string-table clip plays with WrapMode.Loop, so the preview keeps animating
                // for as long as it is shown.
                au.A(StringTable.ResourceString19(), ChatUtility.ChatChannel.c, UnityEngine.WrapMode.Loop, false);
            }

            // The model takes m_Texture_Role's world position and that widget's local x scale, so
            // moving or resizing the widget in the layout moves or resizes the preview; GetScale() is
            // then applied equally to all three axes.
            ruo.A(GetBehaviour().m_Texture_Role.gameObject.transform.position);
            ruo.A(GetBehaviour().m_Texture_Role.gameObject.transform.localScale.x);
            ruo.F().transform.localScale = new Vector3(ruo.GetScale(), ruo.GetScale(), ruo.GetScale());
            // The vector returned by L() is moved one unit toward negative z before it is passed
            // back through a.
            Vector3 P = ruo.L();
                P.z -= 1;
            ruo.a(P);
        }

        /// <summary>
        /// Builds the countdown text as the ResourceString8 prefix followed by only the nonzero
        /// day, hour, minute and second parts, each in its localized pattern. For 90061 seconds:
        /// 90061/3600 = 25, so day = 25/24 = 1 and hour = 25%24 = 1; 90061/60 = 1501, so minute =
        /// 1501%60 = 1; second = 90061%60 = 1, so all four parts appear. For 3600 only the hour
        /// part appears, and for 0 the result is the prefix alone.
        /// </summary>
        string _GetDeleteTimeStr(int nIndex)
        {
            string result = StringTable.ResourceString8();
            long second = (long)Game.Logic.Login.Instance.GetDeleteLeftTime(nIndex);
            int remainingTime = (int)second;
            int day = remainingTime / 3600 / 24;
            int hour = remainingTime / 3600 % 24;
            int minute = remainingTime / 60 % 60;
            int scend = remainingTime  % 60;
            if (day > 0)
            {
                result += string.Format(TextLocalizer.GetInstance().GetText(StringTable.CachedString2893()), day);
            }
            if (hour > 0)
            {
                result += string.Format(TextLocalizer.GetInstance().GetText(StringTable.CachedString2894()), hour);
            }
            if (minute > 0)
            {
                result += string.Format(TextLocalizer.GetInstance().GetText(StringTable.CachedString2895()), minute);
            }
            if (scend > 0)
            {
                result += string.Format(TextLocalizer.GetInstance().GetText(StringTable.CachedString2896()), scend);
            }

            return result;
        }

        /// <summary>
        /// Create buttons in every list item, not only the first five, share OnCreateRoleClick,
        /// which does not depend on which row was clicked.
        /// </summary>
        public override void RegisterEvent()
        {
            GetBehaviour().m_List_Player.RegisterListOnSelectEventHandler(OnPlayerSelect);
            GetBehaviour().m_ImageButton_Start.RegisterClickEventHandler(OnStartClick);
            GetBehaviour().m_ImageButton_Delete.RegisterClickEventHandler(OnDeleteClick);
            GetBehaviour().m_ImageButton_CancelDelete.RegisterClickEventHandler(OnCancelDeleteClick);
            GetBehaviour().m_ImageButton_Back.RegisterClickEventHandler(OnBackClick);
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnMaskBtn);

            for (int i = 0; i < GetBehaviour().m_List_Player.Count; i ++)
            {
                IXUIListItem item = GetBehaviour().m_List_Player.GetItemByIndex(i);
                if (item != null)
                {
                    IXUIButton group_create = item.GetUIObject(StringTable.CachedString2892()) as IXUIButton;
                    if (group_create != null)
                    {
                        group_create.RegisterClickEventHandler(OnCreateRoleClick);
                    }
                }
            }
        }

       

        bool OnPlayerSelect(IXUIListItem item)
        {
            _UpdateInfo();
            return true;
        }

        /// <summary>
        /// Start, delete and cancel-delete each send only the selected index to Login.
        /// Nothing on screen is changed here.
        /// </summary>
        bool OnStartClick(IXUIButton btn)
        {
            Game.Logic.Login.Instance.ReqEnterWorld(GetBehaviour().m_List_Player.GetSelectedIndex());
            return true;
        }

        bool OnDeleteClick(IXUIButton btn)
        {
            Game.Logic.Login.Instance.DeleteCharacter(GetBehaviour().m_List_Player.GetSelectedIndex());
            return true;
        }

        bool OnCancelDeleteClick(IXUIButton btn)
        {
            Game.Logic.Login.Instance.CancleDeleteCharacter(GetBehaviour().m_List_Player.GetSelectedIndex());
            return true;
        }
        
        /// <summary>
        /// Update, OnRefresh, _UpdateInfo and OnMaskBtn all call this with a null button, so the
        /// body must not use btn. The final SetVisible(false) also removes the preview model.
        /// </summary>
        bool OnBackClick(IXUIButton btn)
        {
            Game.Logic.Login.Instance.ChangeAccount();
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// The close button behaves exactly like Back.
        /// </summary>
        bool OnMaskBtn(IXUIButton btn)
        {
            OnBackClick(null);
            return true;
        }

        bool OnCreateRoleClick(IXUIButton btn)
        {
            SceneManager.Instance.EnterCreateScene();
            return true;
        }
    }
}
