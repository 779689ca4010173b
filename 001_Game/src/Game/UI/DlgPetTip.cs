/*
 * Drives the pet tip dialog, which shows one owned pet's level, stars, soul progress, aptitude,
 * attributes, skill, level-up costs and equipment slots, plus a 3D model the player can turn by
 * dragging. ShowInfo stores the pet and its position in RolePetNew's pet list, then makes the
 * dialog visible. OnShow and the left and right buttons run the four Refresh methods in the same
 * order. Button handlers either send requests through RolePetNew or open other dialogs. The model
 * is loaded asynchronously through ResourceManager, and the load task and instance are released
 * when the path changes or the dialog is hidden.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;
using Game.Data;
using Game.Common;

namespace Game.UI
{
    public class DlgPetTip : DlgBase<DlgPetTip, DlgPetTipBehaviour>
    {
        /// <summary>
        /// Scale factor for the pet model, read from the pet's data row before each load and
        /// applied in OnModelLoaded.
        /// </summary>
        private float m_modelScale = 1.0f;
        /// <summary>
        /// Path of the model already requested, so LoadModel can skip reloading the same pet model
        /// when switching between pets that share it.
        /// </summary>
        private string m_SelectedModelPath = string.Empty;
        /// <summary>
        /// Id of the pending ResourceManager task; 0 means there is no task to cancel.
        /// </summary>
        private uint m_LoadTaskId = 0;
        private GameObject m_Object = null;
        /// <summary>
        /// Current y rotation of the model holder, reset from config on each load and changed by
        /// dragging.
        /// </summary>
        private float m_fRotation = 0f;
        private NewClientPetInfo m_PetInfo = null;
        /// <summary>
        /// Position of m_PetInfo in RolePetNew.Instance.m_PetInfoList, used by the left and right
        /// buttons to step through the list.
        /// </summary>
        private int m_Index = 0;

        /// <summary>
        /// Skill name and tip shown by the skill button; RefreshPetAttrInfo fills them in when a
        /// skill is found and clears them otherwise.
        /// </summary>
        private string m_SkillName = string.Empty;
        private string m_SkillTip = string.Empty;

        public override string fileName { get { return "DlgPetTip.UI"; } }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets the two equipment slots of a
            // quality row (petquality NeedItem) that RefreshPetQualityInfo fills.
            for (int i = uiBehaviour.m_List_PetEquip.Count; i < 2; i++) uiBehaviour.m_List_PetEquip.AddListItem();
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Details.RegisterClickEventHandler(OnClickButtonDetails);

            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_Skill.RegisterClickEventHandler(OnClickButtonSkill);
            uiBehaviour.m_Button_Upgrade.RegisterClickEventHandler(OnClickButtonUpgrade);
            uiBehaviour.m_Button_Quality.RegisterClickEventHandler(OnClickButtonQuality);

            uiBehaviour.m_List_PetEquip.RegisterListOnClickEventHandler(OnClickPetEquipList);

            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickButtonLeft);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickButtonRight);

            uiBehaviour.m_Button_Recycle.RegisterClickEventHandler(OnClickButtonRecycle);
            uiBehaviour.m_Button_Star.RegisterClickEventHandler(OnClickButtonStarUp);

            uiBehaviour.m_Sprite_BG.RegisterSpriteDragEventHandler(OnSpriteBGDrag);
        }

        protected override void OnShow()
        {
            RefreshPetBaseInfo();
            RefreshPetAttrInfo();
            RefreshPetLevelupInfo();
            RefreshPetQualityInfo();
            // Puts the panel back at x = 0 in case MovePosition shifted it.
            RecoverPosition();
        }

        /// <summary>
        /// Sets the panel's local x back to 0 and keeps y and z; it undoes MovePosition and does
        /// nothing while the dialog is hidden or not prepared.
        /// </summary>
        public void RecoverPosition()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.gameObject.transform.localPosition = new Vector3(
                    0.0f,
                    uiBehaviour.gameObject.transform.localPosition.y,
                    uiBehaviour.gameObject.transform.localPosition.z);
            }
        }

        /// <summary>
        /// Shifts the panel to local x = 100000 and keeps y and z; RecoverPosition restores it.
        /// </summary>
        public void MovePosition()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.gameObject.transform.localPosition = new Vector3(
                    100000.0f,
                    uiBehaviour.gameObject.transform.localPosition.y,
                    uiBehaviour.gameObject.transform.localPosition.z);
            }
        }

        /// <summary>
        /// Fills level, name, aptitude, soul progress and the five star sprites; it stops early if
        /// the pet has no data row.
        /// </summary>
        public void RefreshPetBaseInfo()
        {
            if (!IsVisible() || !Prepared)
                return;

            DataPet data = DataPetManager.Instance.GetDataByID((int)m_PetInfo.m_dwPetID);
            if (null == data)
                return;

            uiBehaviour.m_Label_PetLevel01.SetText(string.Format("Lv {0}", m_PetInfo.m_btLevel));
            uiBehaviour.m_Label_Name.SetText(RolePetNew.Instance.GetPetNameByInfo(m_PetInfo));

            // Pets with Intel 0 or below use the normal aptitude text; otherwise the key carries
            // the Intel value, so Intel 2 looks up "PetNew_Intel_Smart2".
            string strAptitude = LocalString.Instance.Get("PetNew_Intel_Normal");
            if (data.Intel > 0)
            {
                strAptitude = LocalString.Instance.Get(string.Format("PetNew_Intel_Smart{0}", data.Intel));
            }
            uiBehaviour.m_Label_Aptitude.SetText(strAptitude);

            // At the top star level the bar is shown full with "MAX"; otherwise the row for the
            // current star gives the soul needed for the next one.
            if (m_PetInfo.m_btStar == (byte)RolePetNew.Instance.MaxStarLevel)
            {
                uiBehaviour.m_Label_SoulNum.SetText("MAX");
                uiBehaviour.m_ProgressBar_SoulNum.value = 1.0f;
            }
            else
            {
                DataPetstar NextStarData = DataPetstarManager.Instance.GetDataByStarLevel(m_PetInfo.m_btStar);
                if (null != NextStarData)
                {
                    uiBehaviour.m_Label_SoulNum.SetText(string.Format("{0} / {1}", m_PetInfo.m_dwSoulNum, NextStarData.NeedSoul));
                    // The bar is owned soul over needed soul, so 30 of 60 gives 0.5; a need of 0
                    // shows a full bar.
                    uiBehaviour.m_ProgressBar_SoulNum.value = (0 != NextStarData.NeedSoul) ? (float)m_PetInfo.m_dwSoulNum / NextStarData.NeedSoul : 1.0f;
                }
            }

            // Star n is lit when the star count is at least n, so a pet with 3 stars lights the
            // first three sprites and leaves two unlit.
            uiBehaviour.m_Sprite_Star01.SetSprite(RolePetNew.Instance.GetStarSprite(0 < m_PetInfo.m_btStar));
            uiBehaviour.m_Sprite_Star02.SetSprite(RolePetNew.Instance.GetStarSprite(1 < m_PetInfo.m_btStar));
            uiBehaviour.m_Sprite_Star03.SetSprite(RolePetNew.Instance.GetStarSprite(2 < m_PetInfo.m_btStar));
            uiBehaviour.m_Sprite_Star04.SetSprite(RolePetNew.Instance.GetStarSprite(3 < m_PetInfo.m_btStar));
            uiBehaviour.m_Sprite_Star05.SetSprite(RolePetNew.Instance.GetStarSprite(4 < m_PetInfo.m_btStar));

        }

        /// <summary>
        /// Fills the attribute labels, the skill icon and level, the fight power, and starts
        /// loading the pet's model.
        /// </summary>
        public void RefreshPetAttrInfo()
        {
            if (!IsVisible() || !Prepared)
                return;

            DataPet data = DataPetManager.Instance.GetDataByID((int)m_PetInfo.m_dwPetID);
            if (null == data)
                return;

            // 属性信息.
            NewPetAttribute attribute = RolePetNew.Instance.GetPetAttributeByInfo(m_PetInfo);
            uiBehaviour.m_Label_Attribute_01.SetText(Function.GenerateString("Attack", attribute.Attack));
            uiBehaviour.m_Label_Attribute_02.SetText(Function.GenerateString("Defense", attribute.Defense));
            uiBehaviour.m_Label_Attribute_03.SetText(Function.GenerateString("MaxHP", attribute.MaxHP));
            uiBehaviour.m_Label_Attribute_04.SetText(Function.GenerateString("Destroy", attribute.Destroy));

            // 技能信息.
            DataPetquality dataPetQuality = DataPetqualityManager.Instance.GetDataByQuality(m_PetInfo.m_btQuality);
            // The skill level comes from the pet's quality row, so raising quality changes which
            // skill level is shown.
            Skill skill = SkillManager.Instance.GetSkill(data.SkillId, dataPetQuality.SkillLevel);
            if (null != skill)
            {
                uiBehaviour.m_Text_SkillIcon.SetTexture(skill.Data.IconFile);
                uiBehaviour.m_Label_SkillLevel.SetText(string.Format("Lv {0}", dataPetQuality.SkillLevel));
                m_SkillName = skill.Data.SkillName;
                m_SkillTip = data.SkillTip;
            }
            else
            {
                m_SkillName = string.Empty;
                m_SkillTip = string.Empty;
            }

            // 战力等级
            if (null != attribute)
            {
                uiBehaviour.m_Label_Power.SetText(string.Format("{0}:{1}", Define.GetAttrLocalName("FightPower"), attribute.GetFightPower()));
            }

            // 模型信息.
            m_modelScale = data.ViewScale;
            LoadModel(data.ModelPath);
        }

        /// <summary>
        /// Shows the level-up item, how many of it the player owns, and the item and money cost for
        /// the current level.
        /// </summary>
        public void RefreshPetLevelupInfo()
        {
            if (!IsVisible() || !Prepared)
                return;

            uiBehaviour.m_Label_PetLevel01.SetText(string.Format("Lv {0}", m_PetInfo.m_btLevel));

            DataPetlevelup LevelupData = DataPetlevelupManager.Instance.GetDataByLevel(m_PetInfo.m_btLevel);
            if (null != LevelupData)
            {
                Item item = ItemManager.Instance.GetItem(LevelupData.LevelUpItemId);
                if (null != item)
                {
                    uiBehaviour.m_Text_UpgradeItem.SetTexture(item.Base.IconFile);
                    uiBehaviour.m_Sprite_UpgradeItem.SetSprite(Function.GetQualitySprite(item.Base.Quality));
                }

                int iLevelUpItemNum = RoleBag.Instance.GetItemNum(LevelupData.LevelUpItemId);
                uiBehaviour.m_Label_ItemNum.SetText(Function.GetItemCountLimit999(iLevelUpItemNum));

                // At the maximum level the costs read "--", but the owned item count stays shown.
                if (m_PetInfo.m_btLevel == RolePetNew.Instance.MaxLevel)
                {
                    uiBehaviour.m_Label_UpgradeItem.SetText("--");
                    uiBehaviour.m_Label_Money.SetText("--");
                }
                else
                {
                    string strItemNum = LevelupData.LevelUpItemNum.ToString();
                    // The needed count is colored when the bag holds fewer items than the level-up
                    // requires.
                    if (iLevelUpItemNum < LevelupData.LevelUpItemNum)
                    {
                        strItemNum = Function.GetColoredString(strItemNum, "ff6363");
                    }
                    uiBehaviour.m_Label_UpgradeItem.SetText(strItemNum);

                    string strMoney = LevelupData.LevelUpMoney.ToString();
                    // Money is compared as ulong because RoleBag.Money is compared in that type;
                    // the cost label is colored when the player cannot pay.
                    if (RoleBag.Instance.Money < (ulong)LevelupData.LevelUpMoney)
                    {
                        strMoney = Function.GetColoredString(strMoney, "ff6363");
                    }
                    uiBehaviour.m_Label_Money.SetText(strMoney);
                }
            }
        }

        /// <summary>
        /// Fills each equipment slot from the quality row's NeedItem list and shows m_baoxiang only
        /// when every slot is equipped.
        /// </summary>
        public void RefreshPetQualityInfo()
        {
            if (!IsVisible() || !Prepared)
                return;

            // Stays true unless some slot is not equipped; if no quality row exists the loop is
            // skipped and m_baoxiang is shown.
            bool bHaveAll = true;
            DataPetquality qualityData = DataPetqualityManager.Instance.GetDataByQuality(m_PetInfo.m_btQuality);
            if (null != qualityData)
            {
                // Slot i uses NeedItem[i] for its item and RolePetNew.Instance.m_Index[i] as its
                // bit in the pet's equip mask.
                for (int i = 0; i < uiBehaviour.m_List_PetEquip.Count; i++)
                {
                    IXUIListItem listItem = uiBehaviour.m_List_PetEquip.GetItemByIndex(i);

                    PetEquipItem equip = ItemManager.Instance.GetPetEquip(qualityData.NeedItem[i]);
                    IXUISprite ok_image = listItem.GetUIObject("Sprite_Ok") as IXUISprite;

                    // Equipped slot: full-opacity icon, no ready mark, and DataType 0, so a click
                    // shows the item tip instead of the equip dialog.
                    if ((m_PetInfo.m_btEquipInfo & RolePetNew.Instance.m_Index[i]) != 0)
                    {
                        if (null != equip)
                        {
                            listItem.SetQuality(equip.Base.Quality);
                            listItem.SetIconTexture(equip.Base.IconFile);
                            listItem.SetIconTextureAlpha(1.0f);
                            listItem.DataType = 0;
                        }

                        if (null != ok_image)
                        {
                            ok_image.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // Empty slot: faded icon at alpha 0.2, and DataType carries the pet id, so
                        // OnClickPetEquipList opens the equip dialog for this pet.
                        if (null != equip)
                        {
                            listItem.SetQuality(equip.Base.Quality);
                            listItem.SetIconTexture(equip.Base.IconFile);
                            listItem.SetIconTextureAlpha(0.2f);
                        }
                        listItem.DataType = (int)m_PetInfo.m_dwPetID;

                        if (null != ok_image)
                        {
                            // The ready mark shows only when RolePetNew reports that the needed
                            // item can be equipped now.
                            ok_image.gameObject.SetActive(RolePetNew.Instance.CanEquipOn(qualityData.NeedItem[i]));
                        }
                        bHaveAll = false;
                    }
                    listItem.Data = equip;
                }
            }
            uiBehaviour.m_baoxiang.gameObject.SetActive(bHaveAll);
        }

        /// <summary>
        /// Stores the pet, finds its index in the owned list, and shows the dialog; a null pet is
        /// ignored, and a pet not in the list leaves m_Index unchanged.
        /// </summary>
        public void ShowInfo(NewClientPetInfo petInfo)
        {
            if (null == petInfo)
                return;

            m_PetInfo = petInfo;
            for (int i = 0; i < RolePetNew.Instance.m_PetInfoList.Count; i++)
            {
                if (m_PetInfo.m_dwPetID == RolePetNew.Instance.m_PetInfoList[i].m_dwPetID)
                {
                    m_Index = i;
                    break;
                }
            }
            SetVisible(true);
        }

        public bool OnClickButtonDetails(IXUIButton iXUIButton)
        {
            DlgPetDetails.singleton.ShowInfo((int)m_PetInfo.m_dwPetID);
            return true;
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonSkill(IXUIButton iXUIButton)
        {
            // Uses the name and tip captured by the last RefreshPetAttrInfo.
            DlgTurnTableTip.singleton.ShowTip(m_SkillName, m_SkillTip);
            return true;
        }

        public bool OnClickButtonUpgrade(IXUIButton iXUIButton)
        {
            RolePetNew.Instance.SendMsgReqPetLevelUp(m_PetInfo.m_dwPetID);
            return true;
        }

        public bool OnClickButtonQuality(IXUIButton iXUIButton)
        {
            RolePetNew.Instance.SendMsgReqPetUpgradeQuality(m_PetInfo.m_dwPetID);
            return true;
        }

        /// <summary>
        /// At maximum quality no slot opens; otherwise empty slots open DlgPetEquip with a 1-based
        /// slot number and equipped slots show an item tip.
        /// </summary>
        public bool OnClickPetEquipList(IXUIListItem listItem)
        {
            if (null != m_PetInfo && m_PetInfo.m_btQuality >= RolePetNew.Instance.MaxQuality)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PetNew_UpgradeQuality_MaxQuality"));
                return true;
            }
            if (0 != listItem.DataType)
            {
                DlgPetEquip.singleton.ShowInfo(listItem.Data as PetEquipItem, listItem.DataType, listItem.Index + 1);
            }
            else
            {
                Singleton<TipManager>.singleton.ShowTipForItemCsv(listItem.Data as Item);
            }
            return true;
        }

        /// <summary>
        /// Pets at level 1 are refused with a message; any other pet opens the recycle dialog.
        /// </summary>
        public bool OnClickButtonRecycle(IXUIButton iXUIButton)
        {
            if (null != m_PetInfo)
            {
                if (1 == m_PetInfo.m_btLevel)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PetNew_CantRecycle"));
                    return true;
                }

                DlgPetRecycle.singleton.ShowInfo(m_PetInfo);
            }
            return true;
        }

        /// <summary>
        /// Checks the star cap, then whether there is enough soul, then asks for confirmation
        /// showing the money cost; the request is sent only from StarUpHandler.
        /// </summary>
        public bool OnClickButtonStarUp(IXUIButton iXUIButton)
        {
            if (null != m_PetInfo)
            {
                if (m_PetInfo.m_btStar >= RolePetNew.Instance.MaxStarLevel)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PetNew_StarUp_MaxStarLevel"));
                    return true;
                }

                // A missing row for the current star level is treated the same as being at the top
                // star level.
                DataPetstar NextStarData = DataPetstarManager.Instance.GetDataByStarLevel(m_PetInfo.m_btStar);
                if (null != NextStarData)
                {
                    if (NextStarData.NeedSoul > (int)m_PetInfo.m_dwSoulNum)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PetNew_StarUp_NoEnoughSoul"));
                        return true;
                    }
                    // Confirm.
                    string tip = string.Format(LocalString.Instance.Get("PetNew_StarUp_Confirm"), NextStarData.NeedMoney);
                    DlgWorldBossConfirmBox.singleton.ShowInfo(tip, StarUpHandler);
                    return true;
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PetNew_StarUp_MaxStarLevel"));
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Callback for the confirm box, which sends the star-up request only when the player
        /// accepts.
        /// </summary>
        private void StarUpHandler(bool bOK)
        {
            if(bOK && null != m_PetInfo)
            {
                RolePetNew.Instance.SendMsgReqPetStarUp(m_PetInfo.m_dwPetID);
            }
        }

        /// <summary>
        /// Steps to the previous pet and wraps to the last one, so with 3 pets index 0 goes to 2;
        /// with a single pet the index stays the same and nothing is refreshed.
        /// </summary>
        public bool OnClickButtonLeft(IXUIButton iXUIButton)
        {
            int index = m_Index - 1;
            if (index < 0)
            {
                index = RolePetNew.Instance.m_PetInfoList.Count - 1;
            }
            if (m_Index != index)
            {
                m_Index = index;
                m_PetInfo = RolePetNew.Instance.m_PetInfoList[m_Index];

                RefreshPetBaseInfo();
                RefreshPetAttrInfo();
                RefreshPetLevelupInfo();
                RefreshPetQualityInfo();
            }
            return true;
        }

        /// <summary>
        /// Steps to the next pet and wraps to the first one, so with 3 pets index 2 goes to 0.
        /// </summary>
        public bool OnClickButtonRight(IXUIButton iXUIButton)
        {
            int index = m_Index + 1;
            if (index >= RolePetNew.Instance.m_PetInfoList.Count)
            {
                index = 0;
            }
            if (m_Index != index)
            {
                m_Index = index;
                m_PetInfo = RolePetNew.Instance.m_PetInfoList[m_Index];

                RefreshPetBaseInfo();
                RefreshPetAttrInfo();
                RefreshPetLevelupInfo();
                RefreshPetQualityInfo();
            }
            return true;
        }

        /// <summary>
        /// Skips the load if the path matches the current one; otherwise it cancels any pending
        /// load, destroys the old model, then queues the new path.
        /// </summary>
        public void LoadModel(string modelPath)
        {
            if (modelPath == m_SelectedModelPath)
                return;
            Release();

            m_SelectedModelPath = modelPath;
            m_LoadTaskId = ResourceManager.Instance.AddTaskModel(modelPath, LoadedAction);
        }

        /// <summary>
        /// Load callback that instantiates the loaded asset and places it only when the asset is a
        /// GameObject.
        /// </summary>
        void LoadedAction(UnityEngine.Object obj)
        {
            if (null != obj)
            {
                m_Object = GameObject.Instantiate(obj) as GameObject;
                if (null != m_Object)
                    OnModelLoaded(m_Object);
            }
        }

        /// <summary>
        /// Sets the scene's global ambient light, resets the holder rotation to the configured
        /// angle, and parents the model under m_Texture_Me at its origin, turned 180 degrees.
        /// </summary>
        public void OnModelLoaded(GameObject obj)
        {
            RenderSettings.ambientLight = new Color(150 / 255.0f, 150 / 255.0f, 150 / 255.0f);
            m_fRotation = GameConfig.Instance.PetModelRotate;
            Vector3 angle = Vector3.zero;
            angle.y = m_fRotation;
            uiBehaviour.m_Texture_Me.gameObject.transform.localEulerAngles = angle;
            obj.transform.parent = uiBehaviour.m_Texture_Me.gameObject.transform;
            obj.transform.localPosition = Vector3.zero;
            angle = Vector3.zero;
            angle.y = 180;
            obj.transform.localEulerAngles = angle;
            Vector3 tempScale = Vector3.one;
            // x and y scale stay 1 and z takes the holder's y scale, then all three are multiplied
            // by the pet's view scale; for example, a holder y of 300 and a scale of 2 give (2, 2,
            // 600).
            tempScale.z = uiBehaviour.m_Texture_Me.gameObject.transform.localScale.y;
            obj.transform.localScale = tempScale * m_modelScale;
            Character.RefreshLocalObject(obj);

            // Loops the idle clip when the model has one; models without it are left as loaded.
            AnimationState state = obj.animation["idle"];
            if (null != state)
            {
                obj.animation.Stop();
                state.wrapMode = WrapMode.Loop;
                obj.animation.Play("idle");
            }
        }

        /// <summary>
        /// Clears the path so the next LoadModel always reloads, cancels the pending task so
        /// LoadedAction cannot fire late, and destroys the current model.
        /// </summary>
        public void Release()
        {
            m_SelectedModelPath = string.Empty;
            if (0 != m_LoadTaskId)
            {
                ResourceManager.Instance.RemoveTask(m_LoadTaskId, LoadedAction);
                m_LoadTaskId = 0;
            }

            if (null != m_Object)
            {
                GameObject.Destroy(m_Object);
                m_Object = null;
            }
        }

        /// <summary>
        /// Rotates the holder rather than the model, subtracting sensitivity times horizontal drag;
        /// with a sensitivity of 0.5, a drag of 10 units to the right turns it by -5 degrees.
        /// </summary>
        bool OnSpriteBGDrag(UnityEngine.Vector2 delta)
        {
            Vector3 angle = Vector3.zero;
            m_fRotation -= GameConfig.Instance.RoleRotateSensitivity * delta.x;
            angle.y = m_fRotation;
            uiBehaviour.m_Texture_Me.gameObject.transform.localEulerAngles = angle;
            return true;
        }

        /// <summary>
        /// Releases the model only on a real hide of a visible, prepared dialog, before passing the
        /// call to the base class.
        /// </summary>
        public override void SetVisible(bool bv)
        {
            if (IsVisible() && Prepared && !bv)
            {
                Release();
            }

            base.SetVisible(bv);
        }
    };
}
