/*
 * Shows another player's fused pet. OpenForPlayer stores the target id and shows the dialog,
 * OnShow sends an IntegrateInfoRequest, and OnIntegrateReply deserializes the answer and then
 * either reports an error and hides or refreshes. OnRefresh copies the reply into a PetData for
 * the upgrade list, sets the power label and starts an asynchronous model load; Load_GameObjectOk
 * then instantiates and places the model. m_iViewFrameID, mLoadGameObject and m_Model_localPath
 * together track the pending load and the model on screen, and hiding the dialog releases and
 * destroys both.
 */
namespace Game.UI
{
	using UnityEngine;

	using Game.UI.UICommon;
	using App.Configuration;
	using App.Tiles;
	using B;
	using Codes;
	using D;
	using Flags;
	using Gameplay;
	using J;
	using Localization;
	using f;

	public class DlgSeeIntegrate : DlgBase<DlgSeeIntegrate, DlgSeeIntegrateBehaviour>
	{
		/// <summary>
		/// Handle of the pending or finished ResourceLoader request; zero means none is held. It is
		/// always released with the same callback it was loaded with.
		/// </summary>
		uint m_iViewFrameID;
		GameObject mLoadGameObject;
		uint m_dwSee_playerID;
		/// <summary>
		/// Last reply from the server; it stays null until the first reply, so OnRefresh does
		/// nothing before one arrives.
		/// </summary>
		IntegrateInfoReply m_kCharData;

		public override string fileName
		{
			get
			{
				return StringTable.CachedString3008();
			}
		}
		
		public override void Init()
		{
		}

		public override void Reset()
		{
		}
		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);
			// On hide the loader handle is released and the instantiated model destroyed, so
			// reopening for another player starts with nothing loaded and OnRefresh always starts
			// a fresh load.
			if (!visible)
			{
                m_Model_localPath=StringTable.ResourceString8();
                if (m_iViewFrameID != 0)
                {
                    ResourceLoader.Instance().Release(m_iViewFrameID, Load_GameObjectOk);
                    m_iViewFrameID = 0;
                }
                if (null != mLoadGameObject)
                {
                    Object.Destroy(mLoadGameObject);
                    mLoadGameObject = null;
                }
			}
		}
        public override void RegisterEvent()
        {
            this.GetBehaviour().m_Button_Close.RegisterClickEventHandler(delegate(IXUIButton btn)
            {
                this.SetVisible(false);
                return true;
            });

        }
		public void OpenForPlayer(uint dwPlayerID)
		{
			m_dwSee_playerID = dwPlayerID;
			SetVisible(true);
		}

		protected override void OnShow()
		{
            SendMessage();
		}

        void SendMessage()
        {
            IntegrateInfoRequest kUIReq = new IntegrateInfoRequest();
            kUIReq.playerId =m_dwSee_playerID;
            NetworkManager.Instance().GetSession().SendCommand(kUIReq);
        }
        public void OnIntegrateReply(EquipSoulData stRev)
        {
            m_kCharData=new IntegrateInfoReply();
            m_kCharData.Deserialize(stRev);

            if (m_kCharData.retCode != 0)
            {
                // retCode indexes PetConfig.GetTextIndexArray; a code past the array's end shows
                // no message but still closes the dialog.
                if (m_kCharData.retCode < PetConfig.GetTextIndexArray.Length)
                {
                    string strRet = TextLocalizer.Instance().GetString(PetConfig.GetTextIndexArray[m_kCharData.retCode]);

                    DlgFlyText.singleton.ShowSystemInfo(strRet);
                }
                SetVisible(false);
            }
            else
            {
                Refresh();
            }
        }
        protected override void OnRefresh()
        {
            if (m_kCharData == null)
            {
                return;
            }
            IntegrateInfo kIntrgInfo = m_kCharData.joinsInfo;
            if (kIntrgInfo == null)
                return;
            PetData kIntrgData = new PetData();
            
            kIntrgData.CountPointId = kIntrgInfo.frameId;
            kIntrgData.CountPoint = kIntrgInfo.integrateValue;
            kIntrgData.AdvsCountPoint = kIntrgInfo.extraAttrCountPoint;
            kIntrgData.CurrentType = kIntrgInfo.curTypeId;
            kIntrgData.CurrentIntegrateValue = kIntrgInfo.value;
            PetTemplate kIntrg_Res = PetTable.Instance().GetData((int)kIntrgInfo.resid);
            if (kIntrg_Res == null)
                return;
           
            // A model already on screen is kept only if it came from the same local path, so
            // refreshing the same pet does not reload it.
            if ((mLoadGameObject != null) && (m_Model_localPath != kIntrg_Res.GetLocalPath()))
            {
                Object.Destroy(mLoadGameObject);
                mLoadGameObject = null;
            }
            if (mLoadGameObject == null)
            {
                // A load may still be pending with no object created yet; releasing it first keeps
                // its callback from instantiating a second model.
                if (m_iViewFrameID != 0)
                {
                    m_Model_localPath = StringTable.ResourceString8();
                    ResourceLoader.Instance().Release(m_iViewFrameID, Load_GameObjectOk);
                    m_iViewFrameID = 0;
                }
                m_Model_localPath = kIntrg_Res.GetLocalPath();
                m_iViewFrameID = ResourceLoader.Instance().LoadObj(kIntrg_Res.GetLocalPath(), Load_GameObjectOk);
               
            }

            GetBehaviour().m_Label_Power.SetText(m_kCharData.intergrateTotalValue.ToString());

			DlgPetIntegrate.FillUpgradeList(GetBehaviour().m_List_Soul,kIntrgData,m_kCharData.quality,m_kCharData.extraAttrMask);
        }
        void Load_GameObjectOk(UnityEngine.Object go)
        {

            if (go != null)
            {
                // The loaded asset is a template: an instance is created, parented under the named
                // child of the dialog, centred, turned 180 degrees around y and set to unit scale.
                mLoadGameObject = Object.Instantiate(go) as GameObject;

                if (null != mLoadGameObject)
                {
                    mLoadGameObject.transform.parent = GetBehaviour().gameObject.transform.FindChild(StringTable.CachedString2705());
                    mLoadGameObject.transform.localPosition = Vector3.zero;
                    Vector3 kAngle = Vector3.zero;
                    kAngle.y = 180;
                    mLoadGameObject.transform.localEulerAngles = kAngle;
                    mLoadGameObject.transform.localScale = Vector3.one;

                    EntityBase.SetLayer(mLoadGameObject);

                    // Offset and scale come from the template of the local player's SelectedPetByIndex
                    // and are applied only when that template's local path equals the path just
                    // loaded. A scale of zero or below falls back to 1; for example, GetScale 0
                    // leaves the scale at one, while 1.5 makes it 1.5.
                    if (PetManager.Instance().SelectedPetByIndex() != null)
                    {
                        PetTemplate ctrTable = PetTable.Instance().GetData((int)PetManager.Instance().SelectedPetByIndex().templateId);

                        if (null != ctrTable &&
                            ctrTable.GetLocalPath() == m_Model_localPath)
                        {
                            mLoadGameObject.transform.localPosition = mLoadGameObject.transform.localPosition + new Vector3(ctrTable.GetOffsetX(), ctrTable.GetOffsetY(), 0);
                            mLoadGameObject.transform.localScale = mLoadGameObject.transform.localScale * (ctrTable.GetScale() > 0 ? ctrTable.GetScale() : 1);
                        }
                    }



                }
            }

        }
        /// <summary>
        /// Path of the model that is loading or shown; OnRefresh compares it to the reply's path to
        /// decide whether to reload.
        /// </summary>
        string m_Model_localPath=StringTable.ResourceString8();
	}
    
}
