/*
 * Drives a persistent target panel laid out for phones. Update calls Refresh at most once per
 * UPDATE_TIME seconds. The RefreshTargetInfo override reads the current target from ActorRegistry
 * and fills the HP bar, HP percent, level, name and a portrait path chosen by entity kind. Hiding
 * never goes through the base SetVisible and instead moves the panel up, while m_bShow records the
 * requested state. Clicking the target button toggles the target-function dialog for players and
 * opens the pet viewer for pets.
 */
using UnityEngine;
using Game.UI.UICommon;
using Gameplay;
using Flags;
using Localization;
using App.Configuration;


namespace Game.UI
{ 
	public class DlgTargetPhone : DlgBase<DlgTargetPhone, DlgTargetPhoneBehaviour>, IDlgTargetDynamic, IDlgDynamic
	{ 
        /// <summary>
        /// Seconds between refreshes, measured against Time.time.
        /// </summary>
        const float UPDATE_TIME = 0.5f;

        /// <summary>
        /// Starting at 0 means the first refresh happens once Time.time passes 0.5.
        /// </summary>
        float m_lastUpdateTime = 0;
        bool m_bShow = false;
        
        public override string fileName
        {
            get { return StringTable.TargetPhonePrefabPath(); }
        }
        
        public override bool Persist
        {
            get { return true; }
        }

        /// <summary>
        /// Showing calls base.SetVisible(true), but hiding only moves the panel, so base visibility
        /// stays on. Before Prepared, only m_bShow is updated and the position is left unchanged.
        /// </summary>
        public override void SetVisible(bool vVisible)
        {
            if (vVisible)
                base.SetVisible(vVisible);
            m_bShow = vVisible;
            if (!Prepared) return;
            if (m_bShow)
            {
                Vector3 pos = behaviour.transform.localPosition;
                pos.x = 0;
                pos.y = 0;
                behaviour.gameObject.transform.localPosition = pos;
            }
            else
            {
                Vector3 pos = behaviour.transform.localPosition;
                pos.x = 0;
                // Integer division gives 500 local units above the shown position.
                pos.y = 1000/2;
                behaviour.gameObject.transform.localPosition = pos;
            }
        }

        public override void Update()
        {
            // The test is strict. With a last refresh at 10.0, the next one runs on the first
            // Update where Time.time is above 10.5.
            if (Time.time - m_lastUpdateTime > UPDATE_TIME)
            {
                Refresh();
                m_lastUpdateTime = Time.time;
            }
        }

        protected override void RefreshTargetInfo()
        {
            EntityBase vTarget = ActorRegistry.GetInstance().GetCurrentTarget();
            // With no target, the panel is hidden and the widgets keep their last values.
            if (vTarget == null)
            {
                SetVisible(false);
                return;
            }
            
            // A target whose maximum HP is zero shows as full. For 37 HP out of 120, the ratio is
            // 0.3083, and the label reads back the bar value and truncates it to "30" followed by
            // the percent sign.
            behaviour.m_ProgressBar_HP.value = vTarget.GetHpMax() > 0 ? vTarget.GetHp() / (float)vTarget.GetHpMax() : 1;
            behaviour.m_Label_MonsterHP.SetText(((int)(behaviour.m_ProgressBar_HP.value * 100)).ToString() + StringTable.PercentSign());
            behaviour.m_Label_MonsterLv.SetText(vTarget.GetLevel().ToString());
            behaviour.m_Label_MonsterName.SetText(vTarget.GetName());

            // This default portrait is kept when no branch matches, a cast fails or the lookup
            // returns null.
            string sTexturPath = StringTable.ResourceString8();
            
            // The kinds are checked in this order and only the first true test is used, even when
            // its cast or lookup then fails.
            if (vTarget.IsMonster())
            {
                Flags.Monster vMonster = vTarget as Flags.Monster;
                if (vMonster != null)
                {
                    D.NpcEntry vMonsterInfo = global::D.NpcDatabase.Instance().GetInfoByID(vMonster.GetConfigId());
                    if (vMonsterInfo != null)
                        sTexturPath = vMonsterInfo.GetHead();
                }
            }
            else if (vTarget.IsNpc())
            {
                NpcEntity vNPC = vTarget as NpcEntity;
                if (vNPC != null)
                {
                    D.NpcTemplate vNPCInfo = global::D.DataManager.Instance().GetInfoByID(vNPC.GetConfigId());
                    if (vNPCInfo != null)
                        sTexturPath = vNPCInfo.GetHead();

                    // A non-allied NPC gets the hostile portrait no matter which head its own row
                    // gives.
                    if (!vNPC.IsAllied())
                        sTexturPath = StringTable.HostileNpcHeadTexture();
                }
            }
            else if (vTarget.IsPet())
            {
                Flags.Pet vPet = vTarget as Flags.Pet;
                if (vPet != null)
                {
                    D.PetTemplate vPetInfo = global::D.PetTable.Instance().GetInfoByID(vPet.GetConfigId());
                    if (vPetInfo != null)
                        sTexturPath = vPetInfo.GetHead();
                }
            }
            else if (vTarget.IsPlayer())
            {
                Flags.Player vPlayerInfo = vTarget as Flags.Player;
                if (vPlayerInfo != null)
                {
                    // The table is indexed by profession first, then by sex.
                    sTexturPath = AttributeFormatter.PlayerHeadTextures[vPlayerInfo.GetProfession(), vPlayerInfo.GetSex()];
                }
            }
            behaviour.m_Texture_Target.SetTexture(sTexturPath);
        }

        /// <summary>
        /// Lets outside callers force the same refresh that Update runs on its timer.
        /// </summary>
        public void RefreshTarget()
        {
            Refresh();
        }

        // The phone layout shows the whole HP in one bar and takes the portrait from the target's own row.
        public void SetHPBarNum(int nNum) { }

        public void PreLoadTargetHeadTexture(string strHead) { }

        public override void Init()
		{
		}
		
		public override void RegisterEvent()
		{
            // Clicks on the target button go to OnSelectedTarget.
            behaviour.m_ImageButton_Target.RegisterClickEventHandler(OnSelectedTarget);
		}

        bool OnSelectedTarget(IXUIButton button)
        {
            EntityBase vTarget = ActorRegistry.GetInstance().GetCurrentTarget();
            if (vTarget != null)
            {
                // Inverts the function dialog's current visibility. Boss flag and name are pushed
                // only when it is about to open.
                if (vTarget.IsPlayer() && !vTarget.IsCollection())
                {
                    bool vIsVisible = !DlgTargetFunction.singleton.IsVisible();
                    if (vIsVisible)
                    {
                        DlgTargetFunction.singleton.SetBoxCollider(ActorRegistry.GetInstance().GetIsBoss());
                        DlgTargetFunction.singleton.SetMonsterName(vTarget.GetName());
                    }

                    DlgTargetFunction.singleton.SetVisible(vIsVisible);
                }
                else if (vTarget.IsPet())
                {
                    Flags.Pet vPet = vTarget as Flags.Pet;
                    if (vPet != null)
                        DlgSeePet.singleton.ShowPetBySlotAndId(vPet.GetSlot(), vPet.GetGuid());
                }
                else
                {
                    // Any other target kind closes the function dialog.
                    DlgTargetFunction.singleton.SetVisible(false);
                }
            }
            // Returns true whether or not there is a target.
            return true;
        }
    
    }
}
