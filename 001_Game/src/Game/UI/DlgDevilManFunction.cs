/*
 * Runs a three-tab dialog for the devil: the overview shows the devil's bonus stats and a
 * rotatable model, the strengthen tab shows a force's star level and its costs and sends boost or
 * activate requests, and the servant tab lists six servants and lets the player summon, send to
 * fight or rest, and level the selected one. The three checkboxes are the only page state: click
 * handlers and OnShow set exactly one of them, and RefreshImplement reads them to pick which
 * function group to show and fill. SetVisible creates the devil model and six servant models as
 * local characters when shown and removes them when hidden. Because models load asynchronously,
 * the load callbacks, Update and the Refresh*Model methods all reposition models onto UI texture
 * anchors. Server results come back through the Notify methods, which only refresh the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;
using Game.Data;
using Game.Logic;
using Game.Logic.NetAction;
using Game.Common;
using client;
using client.protocol;

namespace Game.UI
{
    /// <summary>
    /// Singleton dialog tied to DlgDevilManFunctionBehaviour, whose widgets it reads and writes
    /// through uiBehaviour.
    /// </summary>
    public class DlgDevilManFunction : DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>
    {
        /// <summary>
        /// Selects the starting tab for the next OnShow; ShowDlg stores it and OnShow consumes it
        /// and resets it to ShowMain.
        /// </summary>
        public enum ShowTag
        {
            ShowMain = 0,
            ShowDevilIntensify,
            ShowCorpseDemon,
            ShowNone = 3,
        };

        private ShowTag m_ShowTag;
        /// <summary>
        /// Zero-based index of the selected row in m_Task_Drag; the growth data lookup and the
        /// boost and activate requests use index + 1.
        /// </summary>
        private int m_currentSelForceIndex;
        /// <summary>
        /// Zero-based servant slot, also the index into m_CorpseDemonCharacter; servant ids used
        /// with RoleCorpseDemon and DataImpManager are this + 1, so slot 0 is id 1.
        /// </summary>
        private int m_currentSelCorpseDemonIndex;
        /// <summary>
        /// Effect id from the most recent RefreshServantInfo, which OnClickServantIcon passes to
        /// the passive tip dialog.
        /// </summary>
        private int m_currentImpEffectCsvId;
        /// <summary>
        /// Devil model created in SetVisible(true); null while the dialog is hidden.
        /// </summary>
        private Character m_DevilCharacter;

        public override string fileName
        {
            get { return "DlgDevilManFunction.UI"; }
        }

        /// <summary>
        /// Starts with the overview checkbox checked; the groups made visible here are hidden again
        /// by RefreshImplement as needed.
        /// </summary>
        public override void Init()
        {
            uiBehaviour.m_Checkbox_Pandect.bChecked = true;
            uiBehaviour.m_Checkbox_Strengthen.bChecked = false;
            uiBehaviour.m_Checkbox_Servant.bChecked = false;
            uiBehaviour.m_Function2.SetVisible(true);
            uiBehaviour.m_Function1.SetVisible(true);
            uiBehaviour.m_Function3.SetVisible(true);
            uiBehaviour.m_Group_RightMain1.SetVisible(false);
            // Saves the label's default color so RefreshDevilManIntensify can restore it after
            // marking a shortfall in red.
            m_StuffNumberColor = uiBehaviour.m_Label_StuffNumber_G.Color;
            // A panel without its layout (development mode) has no fixed servant slots; it gets one for each servant model,
            // with the marks RefreshServantInfo reads.
            for (int i = uiBehaviour.m_Servant_Drag.Count; i < m_CorpseDemonCharacter.Length; i++)
            {
                IXUIListItem row = uiBehaviour.m_Servant_Drag.AddListItem();
                row.GetUIObject("Sprite_New");
                row.GetUIObject("Checkmark");
            }
            // And the strengthen page's ten star slots (RefreshDevilManIntensify).
            for (int i = uiBehaviour.m_List_Star.Count; i < 10; i++)
            {
                uiBehaviour.m_List_Star.AddListItem();
            }
            // And its force rows, one for each force of the growth table (OnForceSelected).
            for (int i = uiBehaviour.m_Task_Drag.Count; i < Devil.Instance.DevilGrowthData.Length; i++)
            {
                uiBehaviour.m_Task_Drag.AddListItem();
            }
        }
        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            // Two buttons share one handler: both servant icons open the same effect tip.
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_Checkbox_Pandect.RegisterOnClickEventHandler(OnCheckboxPandectClick);
            uiBehaviour.m_Checkbox_Strengthen.RegisterOnClickEventHandler(OnCheckboxStrengthenClick);
            uiBehaviour.m_Checkbox_Servant.RegisterOnClickEventHandler(OnCheckboxServantClick);
            uiBehaviour.m_Button_DevilMan.RegisterClickEventHandler(OnButtonVIPClick);
            // m_Button_Dev sends the boost request and m_Button_Dev_N sends the activate request
            // for the selected force.
            uiBehaviour.m_Button_Dev.RegisterClickEventHandler(OnButtonStrengthClick);
            uiBehaviour.m_Button_Dev_N.RegisterClickEventHandler(OnButtonActiveClick);
            uiBehaviour.m_Task_Drag.RegisterListOnSelectEventHandler(OnForceSelected);
            uiBehaviour.m_Servant_Drag.RegisterListOnSelectEventHandler(OnCorpseDemonSelected);
            uiBehaviour.m_Servant_Icon.RegisterClickEventHandler(OnClickServantIcon);
            uiBehaviour.m_Servant_Icon_S2.RegisterClickEventHandler(OnClickServantIcon);
            uiBehaviour.m_Button_Summon.RegisterClickEventHandler(OnButtonSummonClick);
            uiBehaviour.m_Button_GoBattle.RegisterClickEventHandler(OnButtonGoBattle);
            uiBehaviour.m_Button_GoLevel.RegisterClickEventHandler(OnButtonGoLevelUp);
            uiBehaviour.m_Material_List.RegisterListOnClickEventHandler(OnClickMaterialList);
            uiBehaviour.m_Button_State.RegisterClickEventHandler(OnButtonStateClick);
            // Dragging the background sprite rotates the devil model through OnSpriteBGDrag.
            uiBehaviour.m_Sprite_BG_S.RegisterSpriteDragEventHandler(OnSpriteBGDrag);
        }

        public override void SetVisible(bool bIsVisible)
        {
            // When hiding, notifications are rechecked before the base class changes visibility.
            if (!bIsVisible)
            {
                NotifyCenter.Instance.CheckNotifyItems();
            }
            base.SetVisible(bIsVisible);

            if (!bIsVisible)
            {
                // Removes the devil and all six servant models and clears the references, so no
                // method below touches a destroyed model while hidden.
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_Devil);
                m_DevilCharacter = null;
                for (int i = 0; i < 6; i++)
                {
                    CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_CorpseDemon[i]);
                    m_CorpseDemonCharacter[i] = null;
                }
                return;
            }

            // The old devil model is removed before a new one is added, so reopening the dialog
            // leaves exactly one.
            CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_Devil);
            m_DevilCharacter = CharacterManager.Instance.AddLocalCharacter(Define.LocalCharacterType_Devil, 2, OnDevilModelLoaded);
            // Appearance setup runs only when AddLocalCharacter returns a Player; otherwise the
            // model is left as created.
            Player devilPlayer = m_DevilCharacter as Player;
            if (devilPlayer != null)
            {
                devilPlayer.Profession = PlayerRole.Instance.Profession;
                devilPlayer.RefreshProperty();
                devilPlayer.ChangeDevilAvatar(10002);
                devilPlayer.RefreshDevil(true);
            }
            // Has an effect only if the model object already exists; otherwise OnDevilModelLoaded
            // positions it when loading finishes.
            RefreshDevilModel();

            // Slot i uses local character type LocalCharacterType_CorpseDemon[i] and table row i +
            // 1, matching the id = index + 1 convention.
            for (int i = 0; i < 6; i++)
            {
                m_CorpseDemonCharacter[i] = CharacterManager.Instance.AddLocalCharacter(Define.LocalCharacterType_CorpseDemon[i], 256, OnCorpseDemonModelLoaded);
                if (m_CorpseDemonCharacter[i] != null && m_CorpseDemonCharacter[i].IsCorpseDemon())
                {
                    DataImp dataImp = DataImpManager.Instance.GetDataByID(i + 1);
                    CorpseDemon corpseDemon = m_CorpseDemonCharacter[i] as CorpseDemon;
                    // The model is given master id 0 and its CsvId from table row i + 1, then
                    // refreshed so it shows that row.
                    corpseDemon.MasterId = 0u;
                    corpseDemon.CsvId = dataImp.UID;
                    corpseDemon.RefreshProperty();
                }
            }
            RefreshCorpseDemonModel();
        }

        /// <summary>
        /// Each frame, keeps the selected servant model pinned to its UI anchor: m_Texture_Pet2 for
        /// an active servant, m_Texture_Pet1 otherwise.
        /// </summary>
        public override void Update()
        {
            // Skips all per-frame work until the dialog reports Prepared, since the code below
            // reads uiBehaviour widgets.
            if (!Prepared)
                return;

            Character character = m_CorpseDemonCharacter[m_currentSelCorpseDemonIndex];
            if (character == null || character.Object == null)
                return;

            // While the dialog's own legacy Animation is playing, the model is not moved; it snaps
            // to the anchor once the animation stops.
            Animation animation = uiBehaviour.gameObject.animation;
            if (animation == null || !animation.isPlaying)
            {
                if (RoleCorpseDemon.Instance.IsCorpseDemonActive(m_currentSelCorpseDemonIndex + 1))
                {
                    // Position is only written when it differs, so a still model is not touched
                    // each frame.
                    if (character.Pos != uiBehaviour.m_Texture_Pet2.gameObject.transform.position)
                    {
                        character.Pos = uiBehaviour.m_Texture_Pet2.gameObject.transform.position;
                        character.Object.transform.position = character.Pos;
                    }
                }
                else if (character.Pos != uiBehaviour.m_Texture_Pet1.gameObject.transform.position)
                {
                    character.Pos = uiBehaviour.m_Texture_Pet1.gameObject.transform.position;
                    character.Object.transform.position = character.Pos;
                }
            }
        }

        /// <summary>
        /// Stores the requested tab and shows the dialog; OnShow applies the tag.
        /// </summary>
        public void ShowDlg(ShowTag tag)
        {
            m_ShowTag = tag;
            SetVisible(true);
        }

        /// <summary>
        /// Closes this dialog before opening the VIP dialog, which also removes the local models
        /// through SetVisible(false).
        /// </summary>
        private bool OnButtonVIPClick(IXUIButton uiButton)
        {
            SetVisible(false);
            DlgBase<DlgVip, DlgVipBehaviour>.singleton.SetVisible(true);
            return true;
        }
        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }
        /// <summary>
        /// The three tab handlers set one checkbox and clear the other two, so RefreshImplement
        /// sees exactly one page selected.
        /// </summary>
        private bool OnCheckboxPandectClick(IXUICheckBox uiCheckbox)
        {
            uiBehaviour.m_Checkbox_Pandect.bChecked = true;
            uiBehaviour.m_Checkbox_Strengthen.bChecked = false;
            uiBehaviour.m_Checkbox_Servant.bChecked = false;
            Refresh();
            return true;
        }
        private bool OnCheckboxStrengthenClick(IXUICheckBox uiCheckbox)
        {
            uiBehaviour.m_Checkbox_Strengthen.bChecked = true;
            uiBehaviour.m_Checkbox_Pandect.bChecked = false;
            uiBehaviour.m_Checkbox_Servant.bChecked = false;
            Refresh();
            return true;
        }
        private bool OnCheckboxServantClick(IXUICheckBox uiCheckbox)
        {
            // If the servant group is already visible, the click returns without changing
            // checkboxes or refreshing.
            if (uiBehaviour.m_Function3.IsVisible())
                return true;

            uiBehaviour.m_Checkbox_Servant.bChecked = true;
            uiBehaviour.m_Checkbox_Strengthen.bChecked = false;
            uiBehaviour.m_Checkbox_Pandect.bChecked = false;
            Refresh();
            return true;
        }

        /// <summary>
        /// Runs on each show: tabs for pages not yet opened are hidden, then the tab chosen by
        /// m_ShowTag is checked, with the overview as the default.
        /// </summary>
        protected override void OnShow()
        {
            uiBehaviour.m_Checkbox_Strengthen.gameObject.SetActive(PageOpen.Instance.IsPageOpened(PageName.DevilIntensify));
            uiBehaviour.m_Checkbox_Servant.gameObject.SetActive(PageOpen.Instance.IsPageOpened(PageName.CorpseDemon));
            uiBehaviour.m_Checkbox_Pandect.bChecked = true;
            uiBehaviour.m_Checkbox_Strengthen.bChecked = false;
            uiBehaviour.m_Checkbox_Servant.bChecked = false;
            if (m_ShowTag == ShowTag.ShowDevilIntensify)
            {
                uiBehaviour.m_Checkbox_Pandect.bChecked = false;
                uiBehaviour.m_Checkbox_Strengthen.bChecked = true;
                uiBehaviour.m_Checkbox_Servant.bChecked = false;
            }
            else if (m_ShowTag == ShowTag.ShowCorpseDemon)
            {
                uiBehaviour.m_Checkbox_Pandect.bChecked = false;
                uiBehaviour.m_Checkbox_Strengthen.bChecked = false;
                uiBehaviour.m_Checkbox_Servant.bChecked = true;
            }
            // Resets the tag so a later plain SetVisible(true) opens on the overview unless
            // ShowDlg passes another tag.
            m_ShowTag = ShowTag.ShowMain;
            // Resets the devil model's yaw, which OnSpriteBGDrag changes, so each opening starts
            // from the same facing.
            m_fRotation = -180f;
            Refresh();
        }
        /// <summary>
        /// Shows one of the three function groups according to whichever checkbox is checked and
        /// fills that page, then shows or hides models to match.
        /// </summary>
        protected override void RefreshImplement()
        {
            if (uiBehaviour.m_Checkbox_Pandect.bChecked)
            {
                uiBehaviour.m_Function2.SetVisible(false);
                uiBehaviour.m_Function1.SetVisible(true);
                uiBehaviour.m_Function3.SetVisible(false);
                uiBehaviour.m_Group_RightMain1.SetVisible(false);
                RefreshDevilManPandect();
            }
            if (uiBehaviour.m_Checkbox_Strengthen.bChecked)
            {
                uiBehaviour.m_Function1.SetVisible(false);
                uiBehaviour.m_Function2.SetVisible(true);
                uiBehaviour.m_Function3.SetVisible(false);
                uiBehaviour.m_Group_RightMain2.SetVisible(false);
                RefreshDevilManIntensify();
            }
            if (uiBehaviour.m_Checkbox_Servant.bChecked)
            {
                uiBehaviour.m_Function2.SetVisible(false);
                uiBehaviour.m_Function1.SetVisible(false);
                uiBehaviour.m_Function3.SetVisible(true);
                uiBehaviour.m_Group_RightMain1.SetVisible(false);
                RefreshServantInfo();
            }
            // Runs after the page groups change, so model visibility follows the newly selected
            // tab.
            ShowCharacter();
        }
        private void RefreshDevilManPandect()
        {
            // Recalculates the devil's added values first so the labels below show current
            // numbers.
            Devil.Instance.RefreshDevilAddValue();
            uiBehaviour.m_Texture_Me.SetTexture(Devil.Instance.DevilPic);
            uiBehaviour.m_Label_Power.SetText(Devil.Instance.DevilFightPower.ToString());
            uiBehaviour.m_Label_HP.SetText(Devil.Instance.DevilMaxHPAdd.ToString());
            uiBehaviour.m_Label_Attack.SetText(Devil.Instance.DevilAttackAdd.ToString());
            uiBehaviour.m_Label_Defence.SetText(Devil.Instance.DevilDefenseAdd.ToString());
            uiBehaviour.m_Label_SunderArmor.SetText(Devil.Instance.DevilDestroyAdd.ToString());
            uiBehaviour.m_Label_Hit.SetText(Devil.Instance.DevilHitAdd.ToString());
            uiBehaviour.m_Label_Avoid.SetText(Devil.Instance.DevilDodgeAdd.ToString());
            // Each time is 1000 divided by the per-second cost, rounded to the nearest integer by
            // adding 0.5 before truncation; a cost of 6 gives 166.67 + 0.5, which becomes 167.
            int ivipTime= (int)(1000f / DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv).CostMagicPerSecond + 0.5f);
            int inormalTime = (int)(1000f / DataVipManager.Instance.GetDataByLevel(0).CostMagicPerSecond + 0.5f);
            // At VIP level 0 only the time is shown; otherwise the gain over level 0 is appended,
            // e.g. 200 and 167 give "200s(VIP3+33s)".
            if (PlayerRole.Instance.VipLv == 0)
                uiBehaviour.m_Label_DevilMan_Time.SetText(ivipTime.ToString()+"s");
            else
            uiBehaviour.m_Label_DevilMan_Time.SetText(ivipTime.ToString() + "s"+
                "(VIP" + PlayerRole.Instance.VipLv.ToString() + "+" + (ivipTime - inormalTime).ToString() + "s)");
            uiBehaviour.m_Label_DevilMan_Vip.SetVisible(false);
            RefreshDevilModel();
        }

        /// <summary>
        /// The devil model is active only on the overview tab, and only the selected servant's
        /// model is active on the servant tab; the strengthen tab shows neither.
        /// </summary>
        public void ShowCharacter()
        {
            if (m_DevilCharacter != null && m_DevilCharacter.Object != null)
            {
                if (uiBehaviour.m_Checkbox_Pandect.bChecked)
                {
                    m_DevilCharacter.Object.SetActive(true);
                }
                else
                {
                    m_DevilCharacter.Object.SetActive(false);
                }
            }

            // Only the selected slot is changed here; OnCorpseDemonSelected deactivates the other
            // slots when the selection changes.
            if (m_CorpseDemonCharacter[m_currentSelCorpseDemonIndex] != null && m_CorpseDemonCharacter[m_currentSelCorpseDemonIndex].Object != null)
            {
                if (uiBehaviour.m_Checkbox_Servant.bChecked)
                {
                    m_CorpseDemonCharacter[m_currentSelCorpseDemonIndex].Object.SetActive(true);
                }
                else
                {
                    m_CorpseDemonCharacter[m_currentSelCorpseDemonIndex].Object.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Default color of m_Label_StuffNumber_G, saved in Init.
        /// </summary>
        private Color m_StuffNumberColor = new Color();
        /// <summary>
        /// Servant models by slot; index i holds servant id i + 1.
        /// </summary>
        private Character[] m_CorpseDemonCharacter = new Character[6];
        /// <summary>
        /// Devil model yaw in degrees, written to localEulerAngles.y by RefreshDevilModel and
        /// OnSpriteBGDrag.
        /// </summary>
        private float m_fRotation = -180f;

        #region 网络处理
        /// <summary>
        /// Called after a servant activation; refreshes only while the dialog is shown and
        /// prepared, and the id argument is not used.
        /// </summary>
        public void NotifyCorpseDemonActive(uint CorpseDemonId)
        {
            if (IsVisible() && Prepared)
            {
                Refresh();
            }
        }
        /// <summary>
        /// Called after a servant's fight state changes; refreshes the open dialog so the checkmark
        /// and battle button text update.
        /// </summary>
        public void NotifyCorpseDemonFightChanged()
        {
            if (IsVisible() && Prepared)
            {
                Refresh();
            }
        }
        #endregion

        #region 模型处理
        /// <summary>
        /// Load callback for the devil model; it can arrive after the dialog has changed tab.
        /// </summary>
        private void OnDevilModelLoaded(Character character)
        {
            if (!Prepared)
                return;

            // If the overview group is hidden, the model is moved 1000 units down on y instead of
            // being placed on its anchor; RefreshDevilModel restores the anchor position later.
            if (!uiBehaviour.m_Function1.IsVisible())
            {
                if (character != null && character.Object != null)
                    character.Object.transform.position = new Vector3(character.Object.transform.position.x, character.Object.transform.position.y - 1000f, character.Object.transform.position.z);
                return;
            }

            RefreshDevilModel();
        }
        /// <summary>
        /// Load callback for a servant model: it is shown and placed only if the servant page is
        /// visible and this model belongs to the selected slot, otherwise it is deactivated.
        /// </summary>
        private void OnCorpseDemonModelLoaded(Character character)
        {
            if (!Prepared)
                return;

            if (uiBehaviour.m_Function3.IsVisible() && character.Id == Define.LocalCharacterType_CorpseDemon[m_currentSelCorpseDemonIndex])
            {
                character.Object.SetActive(true);
                RefreshCorpseDemonModel();
            }
            else
            {
                character.Object.SetActive(false);
            }
        }
        /// <summary>
        /// Places the devil model on the m_Texture_Me anchor, scales it by the anchor's x scale
        /// times the profession's ModelScaleInUI, and applies the stored yaw.
        /// </summary>
        private void RefreshDevilModel()
        {
            // Does nothing until the model object exists; the load callback calls it again once
            // loading finishes.
            if (m_DevilCharacter == null || m_DevilCharacter.Object == null)
                return;
            if (!Prepared)
                return;
            m_DevilCharacter.Pos = uiBehaviour.m_Texture_Me.gameObject.transform.position;
            m_DevilCharacter.Object.transform.position = m_DevilCharacter.Pos;
            m_DevilCharacter.SetScaleImmediate(uiBehaviour.m_Texture_Me.gameObject.transform.localScale.x * DataDevilbaseManager.Instance.GetDataByProID(PlayerRole.Instance.Profession).ModelScaleInUI);
            Vector3 euler = Vector3.zero;
            euler.y = m_fRotation;
            m_DevilCharacter.Object.transform.localEulerAngles = euler;
        }
        /// <summary>
        /// Places the selected servant model on its anchor and scales it by the Pet1 anchor's x
        /// scale times the table's UIScale, whichever anchor is used.
        /// </summary>
        private void RefreshCorpseDemonModel()
        {
            Character character = m_CorpseDemonCharacter[m_currentSelCorpseDemonIndex];
            if (character == null || character.Object == null)
                return;
            if (!Prepared)
                return;
            // The row is looked up by slot + 1; its UIScale sets the model size below.
            DataImp dataImp = DataImpManager.Instance.GetDataByID(m_currentSelCorpseDemonIndex + 1);
            if (RoleCorpseDemon.Instance.IsCorpseDemonActive(m_currentSelCorpseDemonIndex + 1))
            {
                character.Pos = uiBehaviour.m_Texture_Pet2.gameObject.transform.position;
            }
            else
            {
                character.Pos = uiBehaviour.m_Texture_Pet1.gameObject.transform.position;
            }
            character.Object.transform.position = character.Pos;
            character.SetScaleImmediate(uiBehaviour.m_Texture_Pet1.gameObject.transform.localScale.x * dataImp.UIScale);
            Vector3 euler = Vector3.zero;
            // Servant models always face a fixed -180 yaw; only the devil model is rotated by
            // dragging.
            euler.y = -180f;
            character.Object.transform.localEulerAngles = euler;
        }

        #endregion

        #region 控件处理
        /// <summary>
        /// Selecting a force row stores its zero-based index and refreshes, and
        /// RefreshDevilManIntensify reselects that row.
        /// </summary>
        private bool OnForceSelected(IXUIListItem uiListItem)
        {
            m_currentSelForceIndex = uiListItem.Index;
            Refresh();
            return true;
        }
        /// <summary>
        /// Reselecting the current servant returns without refreshing; otherwise only the new
        /// slot's model is left active before the refresh.
        /// </summary>
        private bool OnCorpseDemonSelected(IXUIListItem uiListItem)
        {
            if (m_currentSelCorpseDemonIndex == uiListItem.Index)
                return true;
            m_currentSelCorpseDemonIndex = uiListItem.Index;
            for (int i = 0; i < 6; i++ )
            {
                if (m_CorpseDemonCharacter[i] != null && m_CorpseDemonCharacter[i].Object != null)
                {
                    if (i == m_currentSelCorpseDemonIndex)
                    {
                        m_CorpseDemonCharacter[i].Object.SetActive(true);
                    }
                    else
                    { 
                        m_CorpseDemonCharacter[i].Object.SetActive(false);
                    }
                }
            }

            Refresh();
            return true;
        }
        /// <summary>
        /// Drag rotates the devil model by delta.x times the configured sensitivity; with
        /// sensitivity 0.5 and delta.x 20, the yaw goes from -180 to -190.
        /// </summary>
        private bool OnSpriteBGDrag(Vector2 delta)
        {
            if (m_DevilCharacter == null || m_DevilCharacter.Object == null)
                return true;
            Vector3 euler = Vector3.zero;
            m_fRotation -= GameConfig.Instance.RoleRotateSensitivity * delta.x;
            euler.y = m_fRotation;
            m_DevilCharacter.Object.transform.localEulerAngles = euler;
            return true;
        }

        /// <summary>
        /// Fills the strengthen page for the selected force: a locked view with text when the force
        /// is not active, otherwise stars, stat bonuses, power, costs and the level requirement.
        /// </summary>
        private void RefreshDevilManIntensify()
        {
            uiBehaviour.m_Task_Drag.SetSelectedIndex(m_currentSelForceIndex);
            if (!Devil.Instance.IsDevilForceActive(m_currentSelForceIndex))
            {
                uiBehaviour.m_Group_RightMain1.SetVisible(true);
                uiBehaviour.m_Group_RightMain2.SetVisible(false);
                // Growth data is looked up by index + 1; when it is missing, the previous text
                // stays.
                DataDevilgrowth dataDevilgrowth = Devil.Instance.GetDevilGrowthData(m_currentSelForceIndex + 1);
                if (dataDevilgrowth != null)
                {
                    uiBehaviour.m_Label_Content.SetText(dataDevilgrowth.UnActiveText);
                }
            }
            else
            {
                uiBehaviour.m_Group_RightMain1.SetVisible(false);
                uiBehaviour.m_Group_RightMain2.SetVisible(true);
               
                DataDevilgrowth dataDevilgrowth = Devil.Instance.GetDevilGrowthData(m_currentSelForceIndex + 1);
                if (dataDevilgrowth != null)
                {
                    // Ranks 1 through 9 each choose a localized star label; any other rank leaves
                    // the previous text.
                    if (dataDevilgrowth.Rank == 1)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarOne"));
                    if (dataDevilgrowth.Rank == 2)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarTwo"));
                    if (dataDevilgrowth.Rank == 3)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarThree"));
                    if (dataDevilgrowth.Rank == 4)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarFour"));
                    if (dataDevilgrowth.Rank == 5)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarFive"));
                    if (dataDevilgrowth.Rank == 6)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarSix"));
                    if (dataDevilgrowth.Rank == 7)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarSeven"));
                    if (dataDevilgrowth.Rank == 8)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarEight"));
                    if (dataDevilgrowth.Rank == 9)
                        uiBehaviour.m_StarNum.SetText(LocalString.Instance.Get("LocalName_DevilLevelStarNine"));
                    
                    // Ten star slots: the first Star slots use the sprite for stair index + 1 and
                    // the rest use stair 0, so Star 3 shows three filled stars.
                    for (int i = 0; i < 10; ++i)
                    {
                        IXUIListItem item = uiBehaviour.m_List_Star.GetItemByIndex(i);
                        if (item != null)
                        {
                            if (i < dataDevilgrowth.Star)
                            {
                                item.SetIconSprite(Define.GetDevilStarSpriteByStair(m_currentSelForceIndex + 1));
                            }
                            else
                            {
                                item.SetIconSprite(Define.GetDevilStarSpriteByStair(0));
                            }
                        }
                    }
                    uiBehaviour.m_Label_Next_G.SetText(dataDevilgrowth.NextStarText);
                    uiBehaviour.m_Label_InfoA_G.SetText(dataDevilgrowth.AddMaxHP.ToString());
                    uiBehaviour.m_Label_InfoB_G.SetText(dataDevilgrowth.AddAttack.ToString());
                    uiBehaviour.m_Label_InfoC_G.SetText(dataDevilgrowth.AddDenfense.ToString());
                    uiBehaviour.m_Label_InfoD_G.SetText(dataDevilgrowth.AddDestroy.ToString());
                    uiBehaviour.m_Label_InfoE_G.SetText(dataDevilgrowth.AddHit.ToString());
                    uiBehaviour.m_Label_InfoF_G.SetText(dataDevilgrowth.AddDodge.ToString());
                    // Power is the weighted sum of the six bonuses, with attribute types 1 to 6
                    // weighting attack, defense, HP, destroy, hit and dodge; 100 attack at ratio
                    // 2.5 plus 40 defense at 1.0 gives 290, truncated to an int.
                    float value = 0.0f;
                    value += dataDevilgrowth.AddAttack * DataPowerratioManager.Instance.GetDataByAttrType(1).AttrRatio;
                    value += dataDevilgrowth.AddDenfense * DataPowerratioManager.Instance.GetDataByAttrType(2).AttrRatio;
                    value += dataDevilgrowth.AddMaxHP * DataPowerratioManager.Instance.GetDataByAttrType(3).AttrRatio;
                    value += dataDevilgrowth.AddDestroy * DataPowerratioManager.Instance.GetDataByAttrType(4).AttrRatio;
                    value += dataDevilgrowth.AddHit * DataPowerratioManager.Instance.GetDataByAttrType(5).AttrRatio;
                    value += dataDevilgrowth.AddDodge * DataPowerratioManager.Instance.GetDataByAttrType(6).AttrRatio;
                    uiBehaviour.m_Fighting.SetText(((int)value).ToString());
                    uiBehaviour.m_Label_MoneyDes_G.SetText(dataDevilgrowth.CostMoney.ToString());

                    // The material cost is shown only when both item id and count are nonzero;
                    // otherwise the label and list keep their previous values.
                    if (dataDevilgrowth.CostItemID != 0 && dataDevilgrowth.CostItemNum != 0)
                    {
                        uiBehaviour.m_Label_StuffNumber_G.SetText(dataDevilgrowth.CostItemNum.ToString());
                        // The count turns red when the bag holds fewer than needed, and goes back
                        // to the saved default color otherwise.
                        if (RoleBag.Instance.GetItemNum(dataDevilgrowth.CostItemID) < dataDevilgrowth.CostItemNum)
                        {
                            uiBehaviour.m_Label_StuffNumber_G.Color = Color.red;
                        }
                        else
                        {
                            uiBehaviour.m_Label_StuffNumber_G.Color = m_StuffNumberColor;
                        }

                        Item cachedItem = ItemManager.Instance.GetItem(dataDevilgrowth.CostItemID);
                        // The material slot is filled only when the item exists and has an icon
                        // file.
                        if (cachedItem != null && !string.IsNullOrEmpty(cachedItem.Base.IconFile))
                        {
                            IXUIListItem headItem = uiBehaviour.m_Material_List.GetItemByIndex(0);
                            headItem.SetIconTexture(cachedItem.Base.IconFile);
                            headItem.SetText("Label_0Num", Function.GetItemCountLimit999(RoleBag.Instance.GetItemNum(dataDevilgrowth.CostItemID)));
                            // The item is stored on the list item so OnClickMaterialList can pass
                            // it to the tip call.
                            headItem.DataType = 1;
                            headItem.Data = cachedItem;
                        }
                    }

                    // Shows the unlock-level hint while the player's level is below NeedLv, with
                    // the required level in the localized format string.
                    if (PlayerRole.Instance.Level < dataDevilgrowth.NeedLv)
                    {
                        uiBehaviour.m_Label_ButtonTip_G.SetVisible(true);
                        uiBehaviour.m_Label_ButtonTip_G.SetText(string.Format(LocalString.Instance.Get("LocalName_DevilLevelUnLock"), dataDevilgrowth.NeedLv));
                    }
                    else
                    {
                        uiBehaviour.m_Label_ButtonTip_G.SetVisible(false);
                    }
                }             
            }
        }
        /// <summary>
        /// Sends the boost request for force index + 1; the page is not refreshed here.
        /// </summary>
        private bool OnButtonStrengthClick(IXUIButton uiButton)
        {
            PtcC2GReq_DevilBoost sendInfo = new PtcC2GReq_DevilBoost();
            sendInfo.m_btForce = (byte)(m_currentSelForceIndex + 1);
            Client.Instance.Network.Send(sendInfo);
            return true;
        }
        /// <summary>
        /// Sends the activation request for force index + 1, through the same path as boost.
        /// </summary>
        private bool OnButtonActiveClick(IXUIButton uiButton)
        {
            PtcC2GReq_DevilActive sendInfo = new PtcC2GReq_DevilActive();
            sendInfo.m_btForce = (byte)(m_currentSelForceIndex + 1);
            Client.Instance.Network.Send(sendInfo);
            return true;
        }

        /// <summary>
        /// The button caption set by RefreshServantInfo decides the action: when the label holds
        /// the can't-summon text, a failure message is shown and no request is sent.
        /// </summary>
        private bool OnButtonSummonClick(IXUIButton uiButton)
        {
            if (uiBehaviour.m_Label_Summon.GetText() == LocalString.Instance.Get("LocalName_ImpSummon"))
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_ImpSummonFail"));
                return true;
            }

            // Requests activation of servant id slot + 1; NotifyCorpseDemonActive refreshes the
            // page when it completes.
            RoleCorpseDemon.Instance.SendMsgCorpseDemonActive(m_currentSelCorpseDemonIndex + 1);
            return true;
        }
        private bool OnButtonStateClick(IXUIButton uiButton)
        {
            DlgWorldBossState.singleton.ShowInfo(
                LocalString.Instance.Get("LocalName_ImpLevelUpRule_Title"),
                LocalString.Instance.Get("LocalName_ImpLevelUpRule_Text"));
            return true;
        }
        /// <summary>
        /// Toggles the selected servant: rest if it is fighting, fight otherwise; the result
        /// arrives through NotifyCorpseDemonFightChanged.
        /// </summary>
        private bool OnButtonGoBattle(IXUIButton uiButton)
        {
            if (RoleCorpseDemon.Instance.IsCorpseDemonFight(m_currentSelCorpseDemonIndex + 1))
            {
                RoleCorpseDemon.Instance.SendMsgCorpseDemonRest(m_currentSelCorpseDemonIndex + 1);
            }
            else
            {
                RoleCorpseDemon.Instance.SendMsgCorpseDemonFight(m_currentSelCorpseDemonIndex + 1);
            }
            return true;
        }
        /// <summary>
        /// Opens the level-up dialog for servant id slot + 1, setting the id before showing it.
        /// </summary>
        private bool OnButtonGoLevelUp(IXUIButton uiButton)
        {
            DlgDevilPetLevelEx.singleton.SetCorpseDemonInfo(m_currentSelCorpseDemonIndex + 1);
            DlgDevilPetLevelEx.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Fills the servant list markers and then the detail panel: an inactive servant shows
        /// intro, unlock text and summon state, and an active one shows level, fight state and
        /// attribute bonuses scaled by the profession's base stats.
        /// </summary>
        private void RefreshServantInfo()
        {
            // Set to true only if the selected servant shows the new marker, which makes the
            // summon caption read as summonable.
            bool isActive = false;
            for (int i = 0; i < uiBehaviour.m_Servant_Drag.Count; ++i )
            {
                // Each list row i reads the first table entry for servant id i + 1; rows with no
                // data are skipped.
                List<DataImp> data = DataImpManager.Instance.GetDataListByID(i + 1);
                IXUIListItem item = uiBehaviour.m_Servant_Drag.GetItemByIndex(i);
                if (item != null && data.Count > 0)
                {
                    item.SetText("Label_ServantS", data[0].Name);

                    IXUIObject headout = item.GetUIObject("Sprite_New");
                    if (headout != null)
                    {
                        // The new marker shows a servant that is not yet active and whose unlock
                        // level is met by the devil force rank at index i.
                        if (!RoleCorpseDemon.Instance.IsCorpseDemonActive(i + 1) && Devil.Instance.GetDevilForceRank(i) >= data[0].UnlockMagicLv)
                        {
                            headout.SetVisible(true);
                            if (i == m_currentSelCorpseDemonIndex)
                            {
                                isActive = true;
                            }
                        }
                        else
                        {
                            headout.SetVisible(false);
                        }
                    }
                    IXUIObject headou = item.GetUIObject("Checkmark");
                    if (headou != null)
                    {
                        // The checkmark marks the row whose id matches the fighting servant; no
                        // row is marked if none is fighting.
                        if (RoleCorpseDemon.Instance.m_FightCorpseDemonInfo != null && RoleCorpseDemon.Instance.m_FightCorpseDemonInfo.m_dwID == i + 1u)
                        {
                            headou.SetVisible(true);
                        }
                        else
                        {
                            headou.SetVisible(false);
                        }
                    }
                }
            }

            // Reselects the stored slot so the list highlight matches m_currentSelCorpseDemonIndex
            // after rebuilding.
            uiBehaviour.m_Servant_Drag.SetSelectedIndex(m_currentSelCorpseDemonIndex);


            if (!RoleCorpseDemon.Instance.IsCorpseDemonActive(m_currentSelCorpseDemonIndex + 1))
            {
                uiBehaviour.m_Group_RightMainS1.SetVisible(true);
                uiBehaviour.m_Group_RightMainS2.SetVisible(false);
                List<DataImp> data = DataImpManager.Instance.GetDataListByID(m_currentSelCorpseDemonIndex + 1);
                if (data.Count > 0)
                {
                    uiBehaviour.m_Label_InfoS.SetText(data[0].IntroText);
                    uiBehaviour.m_Label_ButtonTipS.SetText(data[0].UnlockText);
                    DataImpeffect dataEffect = DataImpeffectManager.Instance.GetDataByImpEffectID(data[0].ImpEffectID);
                    if (dataEffect != null)
                    {
                        uiBehaviour.m_Text_Icon_S.SetTexture(dataEffect.Icon);
                        uiBehaviour.m_Label_NameS.SetText(dataEffect.Name);
                        m_currentImpEffectCsvId = dataEffect.ImpEffectID;
                    }

                    // Green tip with the can-summon caption when unlocked, otherwise red with the
                    // caption that OnButtonSummonClick treats as a failure.
                    if (isActive)
                    {
                        uiBehaviour.m_Label_ButtonTipS.Color = Color.green;
                        uiBehaviour.m_Button_Summon.SetCaption(LocalString.Instance.Get("LocalName_ImpCouldSummon"));
                        uiBehaviour.m_Label_Summon.SetText(LocalString.Instance.Get("LocalName_ImpCouldSummon"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_ButtonTipS.Color = Color.red;
                        uiBehaviour.m_Button_Summon.SetCaption(LocalString.Instance.Get("LocalName_ImpSummon"));
                        uiBehaviour.m_Label_Summon.SetText(LocalString.Instance.Get("LocalName_ImpSummon"));
                    }
                }
            }
            else
            {
                uiBehaviour.m_Group_RightMainS1.SetVisible(false);
                uiBehaviour.m_Group_RightMainS2.SetVisible(true);
                ClientCorpseDemonInfo data = RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(m_currentSelCorpseDemonIndex + 1);
                // The battle button reads cancel-fight when the selected servant is the one
                // fighting, and fight otherwise.
                if (RoleCorpseDemon.Instance.m_FightCorpseDemonInfo != null && RoleCorpseDemon.Instance.m_FightCorpseDemonInfo.m_dwID == m_currentSelCorpseDemonIndex + 1)
                {
                    uiBehaviour.m_Label_GoBattle.SetText(LocalString.Instance.Get("LocalName_ImpCancleFight"));
                }
                else
                {
                    uiBehaviour.m_Label_GoBattle.SetText(LocalString.Instance.Get("LocalName_ImpFight"));
                }
                // The servant's table row for its current level is found by converting its id and
                // level to a UID.
                DataImp dataImp = DataImpManager.Instance.GetDataByUID(
                    RoleCorpseDemon.Instance.GetCorpseDemonCsvId((int)data.m_dwID, data.m_dwLevel));
                if (dataImp != null)
                {
                    uiBehaviour.m_Label_LevelS2.SetText(string.Format("LV {0}", dataImp.Lv));
                    uiBehaviour.m_Label_InfoS2.SetText(dataImp.IntroText);
                    // Only professions 1 to 4 have a base-stat table here; for other values the
                    // attribute label keeps its previous text.
                    if (PlayerRole.Instance.Profession == 1)
                    {
                        DataSword dataSword = DataSwordManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                        if (dataSword != null)
                        {
                            // Table percentages are in hundredths: times 0.01 gives the shown
                            // percent, and times 0.0001 times the base stat gives the flat gain,
                            // so 250 with base MaxHP 4000 shows "+2.5%(+100)".
                            uiBehaviour.m_Label_AttributeValueS2.SetText("\n"
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.MaxHPpercent * 0.01f, (int)(dataImp.MaxHPpercent * 0.0001f * dataSword.MaxHP))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Attackpercent * 0.01f, (int)(dataImp.Attackpercent * 0.0001f * dataSword.Attack))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Defensepercent * 0.01f, (int)(dataImp.Defensepercent * 0.0001f * dataSword.Defense))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Destroypercent * 0.01f, (int)(dataImp.Destroypercent * 0.0001f * dataSword.Destroy))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Hitpercent * 0.01f, (int)(dataImp.Hitpercent * 0.0001f * dataSword.Hit))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Dodgepercent * 0.01f, (int)(dataImp.Dodgepercent * 0.0001f * dataSword.Dodge)));
                        }
                    }
                    else if (PlayerRole.Instance.Profession == 2)
                    {
                        DataLancer dataLancer = DataLancerManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                        if (dataLancer != null)
                        {
                            uiBehaviour.m_Label_AttributeValueS2.SetText("\n"
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.MaxHPpercent * 0.01f, (int)(dataImp.MaxHPpercent * 0.0001f * dataLancer.MaxHP))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Attackpercent * 0.01f, (int)(dataImp.Attackpercent * 0.0001f * dataLancer.Attack))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Defensepercent * 0.01f, (int)(dataImp.Defensepercent * 0.0001f * dataLancer.Defense))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Destroypercent * 0.01f, (int)(dataImp.Destroypercent * 0.0001f * dataLancer.Destroy))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Hitpercent * 0.01f, (int)(dataImp.Hitpercent * 0.0001f * dataLancer.Hit))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Dodgepercent * 0.01f, (int)(dataImp.Dodgepercent * 0.0001f * dataLancer.Dodge)));
                        }
                    }
                    else if (PlayerRole.Instance.Profession == 3)
                    {
                        DataMagic dataMagic = DataMagicManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                        if (dataMagic != null)
                        {
                            uiBehaviour.m_Label_AttributeValueS2.SetText("\n"
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.MaxHPpercent * 0.01f, (int)(dataImp.MaxHPpercent * 0.0001f * dataMagic.MaxHP))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Attackpercent * 0.01f, (int)(dataImp.Attackpercent * 0.0001f * dataMagic.Attack))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Defensepercent * 0.01f, (int)(dataImp.Defensepercent * 0.0001f * dataMagic.Defense))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Destroypercent * 0.01f, (int)(dataImp.Destroypercent * 0.0001f * dataMagic.Destroy))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Hitpercent * 0.01f, (int)(dataImp.Hitpercent * 0.0001f * dataMagic.Hit))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Dodgepercent * 0.01f, (int)(dataImp.Dodgepercent * 0.0001f * dataMagic.Dodge)));
                        }
                    }
                    else if (PlayerRole.Instance.Profession == 4)
                    {
                        DataWhipper dataWhipper = DataWhipperManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                        if (dataWhipper != null)
                        {
                            uiBehaviour.m_Label_AttributeValueS2.SetText("\n"
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.MaxHPpercent * 0.01f, (int)(dataImp.MaxHPpercent * 0.0001f * dataWhipper.MaxHP))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Attackpercent * 0.01f, (int)(dataImp.Attackpercent * 0.0001f * dataWhipper.Attack))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Defensepercent * 0.01f, (int)(dataImp.Defensepercent * 0.0001f * dataWhipper.Defense))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Destroypercent * 0.01f, (int)(dataImp.Destroypercent * 0.0001f * dataWhipper.Destroy))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Hitpercent * 0.01f, (int)(dataImp.Hitpercent * 0.0001f * dataWhipper.Hit))
                               + string.Format("+{0:0.0}%(+{1})\n", dataImp.Dodgepercent * 0.01f, (int)(dataImp.Dodgepercent * 0.0001f * dataWhipper.Dodge)));
                        }
                    }

                    DataImpeffect dataEffect = DataImpeffectManager.Instance.GetDataByImpEffectID(dataImp.ImpEffectID);
                    if (dataEffect != null)
                    {
                        uiBehaviour.m_Text_Icon_S2.SetTexture(dataEffect.Icon);
                        uiBehaviour.m_Label_NameS2.SetText(dataEffect.Name);
                        m_currentImpEffectCsvId = dataEffect.ImpEffectID;
                    }
                }
            }
            // Repositions the selected model after the panel is filled, since the active state
            // selects between the Pet1 and Pet2 anchors.
            RefreshCorpseDemonModel();
        }
        /// <summary>
        /// Shows a tip without buttons for the clicked material row, using the item stored on it by
        /// RefreshDevilManIntensify.
        /// </summary>
        private bool OnClickMaterialList(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }
        /// <summary>
        /// Shows the effect tip for the effect id saved by the last RefreshServantInfo, then makes
        /// that dialog visible.
        /// </summary>
        private bool OnClickServantIcon(IXUIButton uiButton)
        {
            DlgDevilPetPassivity.singleton.ShowTip(m_currentImpEffectCsvId);
            DlgDevilPetPassivity.singleton.SetVisible(true);
            return true;
        }
        #endregion
    }
}
