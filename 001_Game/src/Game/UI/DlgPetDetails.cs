/*
 * Drives the pet details dialog, which shows a pet's name, how to get it, its relations, its
 * aptitude and a draggable 3D model. ShowInfo takes a pet id and uses the player's own pet info
 * when the pet is owned. Otherwise it builds a placeholder from the data table, then shows the
 * dialog so that OnShow fills the labels. Model loading, release on hide and drag rotation work as
 * in DlgPetTip.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;
using Game.Data;

namespace Game.UI
{
    public class DlgPetDetails : DlgBase<DlgPetDetails, DlgPetDetailsBehaviour>
    {
        private float m_modelScale = 1.0f;
        private NewClientPetInfo m_PetInfo = null;
        private string m_SelectedModelPath = string.Empty;
        private uint m_LoadTaskId = 0;
        private GameObject m_Object = null;
        private float m_fRotation = 0f;

        public override string fileName { get { return "DlgPetDetails.UI"; } }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);

            uiBehaviour.m_Sprite_BG.RegisterSpriteDragEventHandler(OnSpriteBGDrag);
        }

        /// <summary>
        /// Fills the labels from m_PetInfo, which ShowInfo set; the collection row supplies the
        /// description and relation ids.
        /// </summary>
        protected override void OnShow()
        {
            uiBehaviour.m_Label_Name.SetText(RolePetNew.Instance.GetPetNameByInfo(m_PetInfo));
            DataPetcollection DataCollection = DataPetcollectionManager.Instance.GetDataByPetId((int)m_PetInfo.m_dwPetID);
            if (null != DataCollection)
            {
                uiBehaviour.m_Label_GetTip.SetText(DataCollection.Desc);
            }
            else
            {
                uiBehaviour.m_Label_GetTip.SetText(string.Empty);
            }

            string relationship = string.Empty;
            // Relations are joined with a blank line between them, so two relations give "A\n\nB";
            // with no collection row the label is set to an empty string.
            for (int i = 0; null != DataCollection && i < DataCollection.Relations.Count; i++)
            {
                if(!string.IsNullOrEmpty(relationship))
                {
                    relationship += "\n\n";
                }
                relationship += RolePetNew.Instance.GetRelationInfoByID(DataCollection.Relations[i]);
            }
            uiBehaviour.m_Label_Relation.SetText(relationship);
            

            DataPet data = DataPetManager.Instance.GetDataByID((int)m_PetInfo.m_dwPetID);
            if (null != data)
            {
                m_modelScale = data.ViewScale;
                // The scale must be set before the asynchronous load, because OnModelLoaded
                // applies it.
                LoadModel(data.ModelPath);

                string strAptitude = LocalString.Instance.Get("PetNew_Intel_Normal");
                if (data.Intel > 0)
                {
                    strAptitude = LocalString.Instance.Get(string.Format("PetNew_Intel_Smart{0}", data.Intel));
                }
                uiBehaviour.m_Label_Aptitude.SetText(strAptitude);
            }
        }
        
        public override void SetVisible(bool bv)
        {
            if (IsVisible() && Prepared && !bv)
            {
                Release();
            }

            base.SetVisible(bv);
        }

        /// <summary>
        /// Owned pets show their real info; unknown but valid ids get a placeholder at quality 1,
        /// level 1, no soul, and the table's base star count; ids with no data row do not open the
        /// dialog.
        /// </summary>
        public void ShowInfo(int petID)
        {
            NewClientPetInfo petInfo = RolePetNew.Instance.GetPetInfoById((uint)petID);
            if (null != petInfo)
            {
                m_PetInfo = petInfo;
            }
            else
            {
                DataPet data = DataPetManager.Instance.GetDataByID(petID);
                if (null != data)
                {
                    m_PetInfo = new NewClientPetInfo();
                    m_PetInfo.m_dwPetID = (uint)petID;
                    m_PetInfo.m_btQuality = 1;
                    m_PetInfo.m_dwSoulNum = 0;
                    m_PetInfo.m_btLevel = 1;
                    m_PetInfo.m_btStar = (byte)data.Star;
                }
                else
                {
                    return;
                }
            }
            
            SetVisible(true);
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Reloads only when the path changes, after releasing any pending task and the old model.
        /// </summary>
        public void LoadModel(string modelPath)
        {
            if (modelPath == m_SelectedModelPath)
                return;
            Release();

            m_SelectedModelPath = modelPath;
            m_LoadTaskId = ResourceManager.Instance.AddTaskModel(modelPath, LoadedAction);
        }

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
        /// Sets the global ambient light, resets the holder to the configured rotation, and places
        /// the model under m_Texture_Me facing 180 degrees, with z scaled by the holder's y scale
        /// and every axis by the pet's view scale, looping idle if present.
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
            tempScale.z = uiBehaviour.m_Texture_Me.gameObject.transform.localScale.y;
            obj.transform.localScale = tempScale * m_modelScale;
            Character.RefreshLocalObject(obj);

            AnimationState state = obj.animation["idle"];
            if (null != state)
            {
                obj.animation.Stop();
                state.wrapMode = WrapMode.Loop;
                obj.animation.Play("idle");
            }
        }

        /// <summary>
        /// Clears the path, cancels the pending load so its callback cannot fire later, and
        /// destroys the model.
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
        /// Turns the holder by sensitivity times horizontal drag, subtracted from the current
        /// angle.
        /// </summary>
        bool OnSpriteBGDrag(UnityEngine.Vector2 delta)
        {
            Vector3 angle = Vector3.zero;
            m_fRotation -= GameConfig.Instance.RoleRotateSensitivity * delta.x;
            angle.y = m_fRotation;
            uiBehaviour.m_Texture_Me.gameObject.transform.localEulerAngles = angle;
            return true;
        }
    };
}
