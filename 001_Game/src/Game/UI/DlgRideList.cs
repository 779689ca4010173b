/*
 * Shows up to four mount tiers as list items, each with a 3D preview model. OnRefresh reads the
 * owned ride's config, marks the item for the current tier, flags the higher tiers, attaches a
 * ride config to each item and starts a preload of its model. Each preload gets a per-slot
 * callback that instantiates the model under the item's picture and applies the config's angle,
 * scale and offset. Hiding the dialog releases the preloads and destroys the models. Clicking an
 * item above the owned star level shows a system message.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using System.Collections.Generic;
using System;
using a;
using Flags;
using Gameplay;
using Localization;

namespace Game.UI
{
    public class DlgRideList : DlgBase<DlgRideList, DlgRideListBehaviour>
    {
        /// <summary>
        /// Tracks one slot's preload: the config it shows, the instantiated model, the preload
        /// handle, and the exact callback passed to Preload, which ReleasePreload needs again.
        /// </summary>
        public class RideEntity
        {
            public RideConfig Ride;
            public GameObject Model;
            public uint EffectId = 0;
            public System.Action<UnityEngine.Object> LoadCallback;
        }
        /// <summary>
        /// Number of list slots filled per refresh. The loaded-callback switch only covers offsets
        /// 0 to 3.
        /// </summary>
        private int RidePageSize = 4;

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2968();
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Config of the ride currently owned. The click handler compares star levels against it.
        /// </summary>
        private RideConfig m_organ;
        
        private List<RideEntity> m_RideEntityList = new List<RideEntity>();

        private Dictionary<int, Vector3> m_PicBaseScale = new Dictionary<int, Vector3>();

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);

            // Only hiding triggers cleanup. When the dialog is shown again, OnRefresh preloads
            // fresh models.
            if (!visible)
            {
                ReleaseRideObject();
            }
        }


        public override void RegisterEvent()
        {
            base.GetBehaviour().m_List_Ride.RegisterListOnClickEventHandler(OnClickListRideList);
        }

        override protected void OnShow()
        {
            Refresh();
        }
        
        override protected void OnRefresh()
        {
            if (RideManager.GetInstance().RidePetData == null)
            {
                return;
            }

            m_organ = ConfigManager.GetInstance().GetRideData((int)RideManager.GetInstance().RidePetData.RideInfo.Id);
			if ( m_organ == null )
			{
				return;
			}

            // A refresh while shown (the ride frame shows its list tab again) starts from an empty
            // list, so slot offsets index this refresh's entities and earlier models are destroyed.
            ReleaseRideObject();
            for (int i = 0; i < RidePageSize; ++i)
            {
                RideEntity entity = new RideEntity();
                m_RideEntityList.Add(entity);
                IXUIListItem item = base.GetBehaviour().m_List_Ride.GetItemByIndex(i);

                if (item != null)
                {
                    IXUIButton button = item.GetUIObject(StringTable.CachedString2969()) as IXUIButton;
                    if (button != null)
                    {
                        button.RegisterClickEventHandler(OnNotOwnButtonClicked);
                        button.SetVisible(false);
                    }

                    IXUIGroup groupselect = item.GetUIObject(StringTable.CachedString2970()) as IXUIGroup;
                    if (groupselect != null)
                    {
                        // The current tier's slot is Ceil(starLv / 2). Star level 5 gives 3, so
                        // item index 2 shows the selected group, and index 3, whose i + 1 of 4
                        // exceeds 3, shows the other group.
                        groupselect.SetVisible((i + 1 == Mathf.CeilToInt(m_organ.GetStarLv() * 0.5f)));
                    }
                    IXUIGroup grouphsv = item.GetUIObject(StringTable.CachedString2971()) as IXUIGroup;
                    if (grouphsv != null)
                    {
                        grouphsv.SetVisible((i + 1 > Mathf.CeilToInt(m_organ.GetStarLv() * 0.5f)));
                    }

                    // The current slot reuses the owned config. Other slots fetch a config by
                    // sub-level 2 × (i + 1), so indexes 0 to 3 ask for 2, 4, 6 and 8.
                    RideConfig pData = (i + 1 != Mathf.CeilToInt(m_organ.GetStarLv() * 0.5f)) ? RideManager.GetInstance().GetRideDataBySubLv(2 * (i + 1)) : m_organ;
                    if (pData != null)
                    {
                        item.Data = pData;
                        entity.Ride = pData;
                        // The callback is kept on the entity so that the same delegate instance
                        // can be handed to ReleasePreload later.
                        entity.LoadCallback = GetRideLoadedCallback(i);
                        entity.EffectId = ResourceLoader.GetInstance().Preload(pData.GetResPath(), entity.LoadCallback);
                    }
                }
            }
        }

        /// <summary>
        /// Releases each non-zero preload handle with its callback and destroys any instantiated
        /// model, zeroing both, then empties the list.
        /// </summary>
        private void ReleaseRideObject()
        {
            foreach (RideEntity entity in m_RideEntityList)
            {
                if (entity.EffectId != 0)
                {
                    ResourceLoader.GetInstance().ReleasePreload(entity.EffectId, entity.LoadCallback);
                    entity.EffectId = 0;
                }

                if (entity.Model != null)
                {
                    UnityEngine.Object.Destroy(entity.Model);
                    entity.Model = null;
                }
            }
            m_RideEntityList.Clear();
        }

        /// <summary>
        /// Returns the picture widget that hosts a slot's model. It returns null when the dialog is
        /// not prepared or not visible, or when the slot has no item.
        /// </summary>
        private IXUIPicture UpdateRideObject(int PageOffset)
        {
            if (!Prepared || !IsVisible())
            {
                return null;
            }

            IXUIListItem item = base.GetBehaviour().m_List_Ride.GetItemByIndex(PageOffset);
            if (item != null)
            {
                IXUIPicture picHandle = item.GetUIObject(StringTable.CachedString2972()) as IXUIPicture;
                return picHandle;
            }
            return null;
        }

        /// <summary>
        /// Maps a slot offset to a fixed handler so that each load result knows its slot. Offsets
        /// outside 0 to 3 get null.
        /// </summary>
        private System.Action<UnityEngine.Object> GetRideLoadedCallback(int offset)
        {
            int pageOffset = offset;

            switch (pageOffset)
            {
                case 0:
                    return OnRide0Loaded;

                case 1:
                    return OnRide1Loaded;

                case 2:
                    return OnRide2Loaded;

                case 3:
                    return OnRide3Loaded;

                default:
                    return null;
            }
        }

        void OnRide0Loaded(UnityEngine.Object srcObj)
        {
            UpdateRideObjByLoadedCallback(srcObj, 0);
        }
        void OnRide1Loaded(UnityEngine.Object srcObj)
        {
            UpdateRideObjByLoadedCallback(srcObj, 1);
        }
        void OnRide2Loaded(UnityEngine.Object srcObj)
        {
            UpdateRideObjByLoadedCallback(srcObj, 2);
        }
        void OnRide3Loaded(UnityEngine.Object srcObj)
        {
            UpdateRideObjByLoadedCallback(srcObj, 3);
        }
        void UpdateRideObjByLoadedCallback(UnityEngine.Object srcObj, int offset)
        {
            // The offset indexes m_RideEntityList directly, so the entity at that position is
            // taken as the one for the slot. Out-of-range offsets are ignored.
            if (offset < 0 || offset >= m_RideEntityList.Count)
            {
                return;
            }

            GameObject goOwnerRideRef = (UnityEngine.Object.Instantiate(srcObj)) as GameObject;
            if (null == goOwnerRideRef)
            {
                return;
            }
            m_RideEntityList[offset].Model = goOwnerRideRef;

            IXUIPicture handle = UpdateRideObject(offset);
            if (handle != null)
            {
                goOwnerRideRef.transform.parent = handle.gameObject.transform;
            }

            goOwnerRideRef.transform.localPosition = Vector3.zero;

            // The config's display angle rotates the host picture around y. Its display scale
            // multiplies the picture's x and y scale, with 1 used when the config gives 0 or less,
            // and z is set to 1.
            Vector3 scaleAngle = Vector3.zero;
            if (m_RideEntityList[offset].Ride != null && handle != null)
            {
                scaleAngle.y = m_RideEntityList[offset].Ride.GetDisplayAngle();

                handle.gameObject.transform.localEulerAngles = scaleAngle;

                float fratio = (m_RideEntityList[offset].Ride.GetDisplayScale() > 0f ? m_RideEntityList[offset].Ride.GetDisplayScale() : 1f);
                Vector3 vOldScale;
                if (!m_PicBaseScale.TryGetValue(offset, out vOldScale))
                {
                    vOldScale = handle.gameObject.transform.localScale;
                    m_PicBaseScale[offset] = vOldScale;
                }
                handle.gameObject.transform.localScale = new Vector3(vOldScale.x * fratio, vOldScale.y * fratio, 1f);
            }
            EntityBase.ActiveLayer(goOwnerRideRef);

            if (m_RideEntityList[offset].Ride != null
                && handle != null)
            {
                goOwnerRideRef.transform.localPosition += new Vector3(m_RideEntityList[offset].Ride.GetDisplayOffsetX(), m_RideEntityList[offset].Ride.GetDisplayOffsetY(), 0f);
                // The model's z scale follows the picture's new x scale. A picture at (2, 2, 1)
                // with display scale 1.5 becomes (3, 3, 1), and the model gets (1, 1, 3). The
                // display offsets shift the model within the picture.
                goOwnerRideRef.transform.localScale = new Vector3(1f, 1f, handle.gameObject.transform.localScale.x);
            }
            
        }

        /// <summary>
        /// 当坐骑系统的坐骑列表中每一项，被点击时响应。
        /// </summary>
        bool OnClickListRideList(IXUIListItem item)
        {
            // Items with no data and items whose star level exceeds the owned ride's get the same
            // system message. Every non-null item returns true.
            if (item == null)
            {
                return false;
            }

            if (item.Data == null)
            {
                DlgFlyText.singleton.ShowSystemInfo(NetworkManager.GetInstance().Get(StringTable.CachedString2973()));
                return true;
            }

            RideConfig data = item.Data as RideConfig;
            if (data != null && data.GetStarLv() > m_organ.GetStarLv())
            {
                DlgFlyText.singleton.ShowSystemInfo(NetworkManager.GetInstance().Get(StringTable.CachedString2973()));
                return true;
            }

            return true;
        }

        /// <summary>
        /// Registered in OnRefresh on each slot's hidden button. It only reports the click as
        /// handled.
        /// </summary>
        bool OnNotOwnButtonClicked(IXUIButton button)
        {
            return true;
        }

    }
}
