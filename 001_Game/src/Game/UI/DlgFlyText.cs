/*
 * Shows floating text by giving each kind to its own manager. Each manager draws rows from one UI
 * list and keeps them in a linked list: visible entries sit at the front, newest first, and hidden
 * reusable ones sit at the back. DlgFlyText.Init builds one manager per type index, Update ticks
 * every manager each frame, and the Show methods hand text to the matching manager once the dialog
 * is prepared. FlyTextManagerBase.ShowWithAnchor takes a hidden tail entry or a new list item,
 * lets the subclass ApplyText set text and start position, and pushes the entry to the front.
 * UpdateEntries then animates each entry until it expires and recycles it.
 */
using System;
using System.Collections.Generic;
using Game.UI.UICommon;
using UnityEngine;

using Object = UnityEngine.Object;
using LocalPlayer = Game.Character;
using Core;
using Flags;
using Gameplay;
using Localization;
using Platform;

namespace Game.UI
{
    #region Invalid
    /// <summary>
    /// Persistent bottom-layer dialog that owns one manager per enumFlyTextType slot and forwards
    /// frame updates and show requests to them.
    /// </summary>
    public class DlgFlyText : DlgBase<DlgFlyText, DlgFlyTextBehaviour>
    {
        /// <summary>
        /// Each value's integer is also its slot in m_aFlyGlyManagers, so the order of the values
        /// matters.
        /// </summary>
        public enum enumFlyTextType
        {
            Exp,
            Damage,
            Dodge,
            Cure,
            WardOff,//格挡
            Dot,//体力流失
            DotAlternate,//体力恢复
            Crit,
            Bulletin,
            SystemInfo,
            Bc,
            Money,
            Gold,
            VipExp,
            PKPoint,
            ActionPoint,
            FightPower,
            Reserved11,
            eFlyTextType_Exp = Exp, eFlyTextType_Damage = Damage, eFlyTextType_Dodge = Dodge, eFlyTextType_Cure = Cure, eFlyTextType_Crit = Crit,
            eFlyTextType_Money = Money, eFlyTextType_Gold = Gold, eFlyTextType_VipExp = VipExp,
            eFlyTextType_PKPoint = PKPoint, eFlyTextType_ActionPoint = ActionPoint, eFlyTextType_FightPower = FightPower,
            // The other lineage's names follow the declaration order A, a, B, b, C, c, D, d.
            a = Damage, B = Dodge, b = Cure, C = WardOff, d = Crit,
        }
        // NGUI colour prefixes put before the fly texts.
        public const string PlayerHurtColor = "[ff0000]";
        public const string MonsterHurtColor = "[ffffff]";
        public const string PetHurtColor = "[ffa000]";
        public const string PlayerCritColor = "[ff0000]";
        public const string MonsterCritColor = "[ffff00]";
        public const string PetCritColor = "[ffa000]";
        public const string FightPowerColorG = "[00ff00]";
        public const string FightPowerColorR = "[ff0000]";
        public const string MoneyColor = "[ffffff]";
        public const string GoldColor = "[ffd700]";
        public const string VipExpColor = "[ff00ff]";
        public const string PKPointColor = "[ff6060]";
        public const string ActionPointColor = "[00c0ff]";
        public const string PassiveSkillColor = "[00ffff]";
        /// <summary>
        /// Indexed by (int)enumFlyTextType; every slot from Exp to FightPower holds a manager after Init.
        /// </summary>
        private IFlyTextManager[] m_aFlyGlyManagers;
        /// <summary>
        /// Last map id passed to SetMapId; OnShow reads it to decide whether the bulletin list is
        /// shown.
        /// </summary>
        private int m_iMapId = 0;
        #region property
        public override string fileName { get { return StringTable.CachedString2438(); } }
        public override int layer { get { return (int)GUILayer.LayerUIBottom; } }
        public override bool Persist { get { return true; } }
        #endregion property

        #region implement of DlgBase
        public override void Init()
        {
            // FightPower + 1 gives 17 slots, Exp (0) through FightPower (16). All of them are filled below, and
            // Update depends on that because it calls every element without a null check.
            m_aFlyGlyManagers = new IFlyTextManager[(int)enumFlyTextType.FightPower + 1];
            m_aFlyGlyManagers[(int)enumFlyTextType.Exp] = new ExpFlyTextManager(GetBehaviour().m_List_FlyTextExp);
            m_aFlyGlyManagers[(int)enumFlyTextType.Damage] = new DamageFlyTextManager(GetBehaviour().m_List_FlyTextDamage);
            // Dodge, Cure and WardOff draw rows from the same damage list as Damage. Each is a
            // separate manager with its own entity pool, so each recycles only the rows it
            // created.
            m_aFlyGlyManagers[(int)enumFlyTextType.Dodge] = new DodgeFlyTextManager(GetBehaviour().m_List_FlyTextDamage);
            m_aFlyGlyManagers[(int)enumFlyTextType.Cure] = new CureFlyTextManager(GetBehaviour().m_List_FlyTextDamage);
            m_aFlyGlyManagers[(int)enumFlyTextType.WardOff] = new WardOffFlyTextManager(GetBehaviour().m_List_FlyTextDamage);
            m_aFlyGlyManagers[(int)enumFlyTextType.Dot] = new DotDamageFlyTextManager(GetBehaviour().m_List_FlyTextDot);
            // Dot and DotAlternate use two separate manager instances on the same list, so their
            // entries expire and recycle independently.
            m_aFlyGlyManagers[(int)enumFlyTextType.DotAlternate] = new DotDamageFlyTextManager(GetBehaviour().m_List_FlyTextDot);
            m_aFlyGlyManagers[(int)enumFlyTextType.Crit] = new CritFlyTextManager(GetBehaviour().m_List_FlyTextCrit);
            m_aFlyGlyManagers[(int)enumFlyTextType.SystemInfo] = new SystemInfoFlyTextManager(GetBehaviour().m_List_FlyTextSystemInfo);
            m_aFlyGlyManagers[(int)enumFlyTextType.Bulletin] = new BulletinFlyTextManager(GetBehaviour().m_List_FlyTextBulletin);
            m_aFlyGlyManagers[(int)enumFlyTextType.Bc] = new BCFlyTextManager(GetBehaviour().m_List_FlyTextBC);
            m_aFlyGlyManagers[(int)enumFlyTextType.Money] = new MoneyFlyTextManager(GetBehaviour().m_List_FlyTextExp);
            m_aFlyGlyManagers[(int)enumFlyTextType.Gold] = new GoldFlyTextManager(GetBehaviour().m_List_FlyTextExp);
            m_aFlyGlyManagers[(int)enumFlyTextType.VipExp] = new VipExpFlyTextManager(GetBehaviour().m_List_FlyTextExp);
            m_aFlyGlyManagers[(int)enumFlyTextType.PKPoint] = new PKPointFlyTextManager(GetBehaviour().m_List_FlyTextExp);
            m_aFlyGlyManagers[(int)enumFlyTextType.ActionPoint] = new ActionPointFlyTextManager(GetBehaviour().m_List_FlyTextExp);
            m_aFlyGlyManagers[(int)enumFlyTextType.FightPower] = new FightPowerFlyTextManager(GetBehaviour().m_List_FlyTextExp);

            GetBehaviour().m_Sprite_BGLine.SetVisible(false);
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }
        #endregion implement of DlgBase
        protected override void OnShow()
        {
            //判定是否处于可隐藏场景
            base.OnShow();
            // Both bounds are exclusive, so only map ids 1001 to 1012 hide the bulletin banner.
            // Any other id, including the initial 0, shows it.
            if (1000 < m_iMapId && m_iMapId < 1013)
            {
                GetBehaviour().m_List_FlyTextBulletin.SetVisible(false);
            }
            else
            {
                GetBehaviour().m_List_FlyTextBulletin.SetVisible(true);
            }
        }
        /// <summary>
        /// Stores the map id and then re-applies the dialog's current visibility, so that OnShow's
        /// bulletin check can see the new id.
        /// </summary>
        public void SetMapId(int iMapId)
        {
            m_iMapId = iMapId;
            this.SetVisible(IsVisible());
        }
        // NoviceHelpManager's name: help steps 1001 to 1012 hide the bulletin banner.
        public void SetStatus(int nStatus)
        {
            SetMapId(nStatus);
        }
        public override void Update()
        {
            // Does nothing until the dialog is prepared, which keeps managers whose list items may
            // not exist yet from running.
            if (!Prepared) return;
            foreach (IFlyTextManager manager in m_aFlyGlyManagers)
            {
                manager.Update();
            }
        }
        public void ShowFlyText(string text, LocalPlayer target)
        {
            // Treats plain fly text as damage text. The Damage manager reads the target's
            // position, so the target is expected to be non-null here.
            this.ShowFlyTextOfType(text, target, DlgFlyText.enumFlyTextType.Damage);
        }

        public void ShowSystemInfo(string text)
        {
            if (!Prepared) return;
            m_aFlyGlyManagers[(int)enumFlyTextType.SystemInfo].Show(text);
        }
        public void AddSystemInfo(string text)
        {
            ShowSystemInfo(text);
        }
        // Hides every system message on screen; the hidden rows stay pooled for reuse.
        public void ClearSystemInfo()
        {
            if (!Prepared) return;
            FlyTextManagerBase manager = m_aFlyGlyManagers[(int)enumFlyTextType.SystemInfo] as FlyTextManagerBase;
            foreach (FlyTextEntity entity in manager.GetEntities())
            {
                entity.SetLabelVisible(false);
            }
        }
        public void ShowBulletin(string text)
        {
            // Both substitutions run before the prepared check, so the text is rewritten even when
            // nothing is shown.
            text = text.Replace(StringTable.CachedString2439(), StringTable.ResourceString8());
            text = text.Replace(StringTable.CachedString2440(), StringTable.ResourceString8());
            if (!Prepared) return;
            m_aFlyGlyManagers[(int)enumFlyTextType.Bulletin].Show(text);
        }
        public void AddBulletin(string text)
        {
            ShowBulletin(text);
        }
        public void ShowBc(string text)
        {
            if (!Prepared) return;
            m_aFlyGlyManagers[(int)enumFlyTextType.Bc].Show(text);
        }
        public void ShowFlyTextOfType(string text, LocalPlayer target, enumFlyTextType type)
        {
            if (!Prepared) return;
            // The type selects the manager slot, so it must map to an index from 0 to 16.
            m_aFlyGlyManagers[(int)type].Add(text, target);
        }
        public void AddFlyText(string text, LocalPlayer target, enumFlyTextType type, bool bSelf = true)
        {
            ShowFlyTextOfType(text, target, type);
        }
        // The other lineages' names for the system message and the typed fly text.
        public void A(string text, LocalPlayer target, enumFlyTextType type) { AddFlyText(text, target, type); }
        public void Set(string text) { AddSystemInfo(text); }
        public void Show(string text) { AddSystemInfo(text); }
        public void ShowText(string text) { AddSystemInfo(text); }
        public void ShowToolTip(string text) { AddSystemInfo(text); }
        public void SetFlyText(string text) { AddSystemInfo(text); }
        public void SetText(string text) { AddSystemInfo(text); }
        public void PushText(string text) { AddSystemInfo(text); }
        public void ShowFlyText(string text) { AddSystemInfo(text); }
    }
    #endregion
    #region flyText
    #region struct
    /// <summary>
    /// One pooled fly-text row: the list item, the label inside it, the anchor it follows, the
    /// spawn time used for expiry, and a stored position.
    /// </summary>
    class FlyTextEntity
    {
        private Vector3 m_vAddPos;
        private float m_fAddTime;
        private IXUIListItem m_item;
        private IXUILabel m_label;
        private LocalPlayer m_attachTarget;
        private Vector2 m_vSize;
        public IXUIListItem ListItem()
        {
            return m_item;
        }
        public LocalPlayer Anchor()
        {
            return m_attachTarget;
        }
        public void SetAnchor(LocalPlayer value)
        {
            m_attachTarget = value;
        }
        public bool IsLabelVisible()
        {
            return m_label.IsVisible();
        }
        public void SetLabelVisible(bool value)
        {
            m_label.SetVisible(value);
        }
        public float LabelAlpha()
        {
            return m_label.Alpha;
        }
        public void SetLabelAlpha(float value)
        {
            m_label.Alpha = value;
        }
        public Vector3 Position()
        {
            return m_vAddPos;
        }
        public void SetPosition(Vector3 value)
        {
            m_vAddPos = value;
        }
        public float SpawnTime()
        {
            return m_fAddTime;
        }
        public void SetSpawnTime(float value)
        {
            m_fAddTime = value;
        }
        public Transform Transform()
        {
            return m_item.gameObject.transform;
        }
        public IXUILabel Label()
        {
            return m_label;
        }
        public void SetLabel(IXUILabel value)
        {
            m_label = value;
        }
        public Vector2 Offset()
        {
            return m_vSize;
        }
        public void SetOffset(Vector2 value)
        {
            m_vSize = value;
        }

        public FlyTextEntity(IXUIListItem item, LocalPlayer attachTarget)
        {
            m_attachTarget = attachTarget;
            m_item = item;
            // The label lives on a named child of the list item. A row without it (no prefab,
            // development mode) gets that child, and the row takes it in as its label.
            Transform transform = m_item.gameObject.transform.FindChild(StringTable.CachedString2441());
            if (null != transform) m_label = transform.GetComponent(StringTable.CachedString2442()) as IXUILabel;
            if (null == m_label)
            {
                transform = new GameObject(StringTable.CachedString2441()).transform;
                transform.parent = m_item.gameObject.transform;
                m_label = transform.gameObject.AddComponent<XUILabel>();
                m_item.Init();
            }
        }
        // The other lineages' names for the same row.
        public LocalPlayer Target { get { return m_attachTarget; } set { m_attachTarget = value; } }
        public Vector3 PosStart { get { return m_vAddPos; } set { m_vAddPos = value; } }
        public float TimeStart { get { return m_fAddTime; } set { m_fAddTime = value; } }
        public IXUIListItem FlyTextItem { get { return m_item; } }
        public bool Active { get { return IsLabelVisible(); } set { SetLabelVisible(value); } }
        public float Alpha { get { return LabelAlpha(); } set { SetLabelAlpha(value); } }
        public IXUIPicture Picture { get { return m_item.gameObject.GetComponentInChildren(typeof(IXUIPicture)) as IXUIPicture; } }
        public bool m_bDelay;
        public bool m_bTargetInited;
        public uint m_targetID;
        public LocalPlayer GetEntity() { return m_attachTarget; }
        public Transform GetTransform() { return Transform(); }
        public IXUILabel GetNameLabel() { return m_label; }
        public Vector2 GetWorldOffset() { return m_vSize; }
        public void OnWorldOffsetCreated(Vector2 value) { m_vSize = value; }
    }
    #endregion struct
    /// <summary>
    /// Shared pooling and expiry logic. Entries live in one linked list where the visible entries,
    /// newest first, come before all hidden entries, and both loops stop at the first hidden entry.
    /// </summary>
    abstract class FlyTextManagerBase
    {
        protected IXUIList itemList;
        /// <summary>
        /// Seconds an entry stays before UpdateEntries expires it; subclasses set their own value
        /// in their constructors.
        /// </summary>
        protected float lifetime = 1;
        /// <summary>
        /// Front holds visible entries from newest to oldest. The back holds hidden entries waiting
        /// to be reused.
        /// </summary>
        protected LinkedList<FlyTextEntity> entities = new LinkedList<FlyTextEntity>();
        // The other lineages' names for the lifetime and the entry list.
        protected float m_fTotalTime { get { return lifetime; } set { lifetime = value; } }
        protected LinkedList<FlyTextEntity> m_listFlyText { get { return entities; } }
        // Elapsed time at which a dot number's sideways drift peaks (the default lifetime).
        protected const float FLYTEXT_DISTANCE = 1f;
        public LinkedList<FlyTextEntity> GetEntities()
        {
            return entities;
        }
        public FlyTextManagerBase(IXUIList list)
        {
            itemList = list;
        }
        #region construct function region
        public void Show(string text)
        {
            this.ShowWithAnchor(text, null);
        }
        public virtual void Add(string text, LocalPlayer target)
        {
            this.ShowWithAnchor(text, target);
        }

        public virtual void ShowWithAnchor(string text, LocalPlayer attachTarget)
        {
            FlyTextEntity entity = null;
            // Only the tail can be a free entry, since expired entries are always moved to the
            // back. If the tail is still visible, nothing is free and a new list item is added.
            if (null != entities.Last && !entities.Last.Value.IsLabelVisible())
            {
                entity = entities.Last.Value;
                entities.RemoveLast();
                entity.SetLabelVisible(true);
                // A reused label may have faded during its last life, so its alpha goes back to
                // fully opaque.
                entity.SetLabelAlpha(1);
            }
            else
            {
                IXUIListItem item = itemList.AddListItem();
                entity = new FlyTextEntity(item, attachTarget);
            }
            ApplyText(entity, text, attachTarget);
            PositionEntity(entity, text, attachTarget);
            // Adding at the front keeps the newest-first order that UpdateEntries and the subclass
            // layouts depend on.
            entities.AddFirst(entity);
        }
        #endregion construct function region
        #region update methods region
        public virtual void Update()
        {
            UpdateEntries();
        }
        /// <summary>
        /// Walks the visible prefix of the list. Each entry younger than lifetime is animated; an
        /// older one is either recycled or destroyed.
        /// </summary>
        public virtual void UpdateEntries()
        {
            float iCurTime = Time.time;
            var it = entities.First;

            while (null != it)
            {
                // The next node is saved first, because the current node may be moved to the back
                // or removed in this pass.
                LinkedListNode<FlyTextEntity> nextIt = it.Next;
                // Everything after the first hidden entry is hidden too, so the walk ends here.
                if (!it.Value.IsLabelVisible()) break;
                FlyTextEntity entity = it.Value;
                // Age in seconds. With lifetime 3, an entry spawned at 10.0 animates until
                // Time.time reaches 13.0 and expires on the first update after that.
                float fAlphaSpan = iCurTime - entity.SpawnTime();
                if (fAlphaSpan < lifetime)
                {
                    Animate(ref entity, fAlphaSpan);
                }
                else
                {
                    // Keeps up to 50 entries pooled. An entry that expires while the list holds
                    // more than 50 has its list item deleted instead.
                    if (entities.Count <= 50)
                    {
                        entity.SetLabelVisible(false);
                        entities.Remove(it);
                        // A recycled entry moved to the back is reached again later in this same
                        // walk, but it is hidden by then, so the loop stops there.
                        entities.AddLast(entity);
                    }
                    else
                    {
                        itemList.DelListItem(entity.ListItem());
                        entities.Remove(it);
                    }
                }
                it = nextIt;
            }
        }
        /// <summary>
        /// Base setup shared by every type: text, spawn time and anchor. With an anchor, the stored
        /// position is 70% of the way up the target's height.
        /// </summary>
        protected virtual void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            InitFlyText(entity, sText, attachTarget);
        }
        // Runs after ApplyText; the base hands on to FormatEntityText.
        protected virtual void PositionEntity(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            FormatEntityText(entity, sText, attachTarget);
        }
        protected virtual void FormatEntityText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
        }
        protected virtual void InitFlyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            entity.Label().SetText(sText);
            entity.SetSpawnTime(Time.time);
            entity.SetAnchor(attachTarget);
            if (null != attachTarget)
            {
                Vector3 pos = attachTarget.Position;
                pos.y = pos.y + 0.7f * attachTarget.Height;
                entity.SetPosition(pos);
            }
        }
        protected virtual void Animate(ref FlyTextEntity entity, float fAlphaSpan)
        {
            Translate(ref entity, fAlphaSpan);
        }
        protected virtual void Translate(ref FlyTextEntity entity, float fAlphaSpan)
        {
            AnimateEntity(ref entity, fAlphaSpan);
        }
        protected virtual void AnimateEntity(ref FlyTextEntity entity, float fAlphaSpan)
        {
            // Copies the label's AlphaVar into Alpha each frame, so whatever drives AlphaVar
            // controls the fade.
            entity.SetLabelAlpha(entity.Label().AlphaVar);
        }
        #endregion update methods region
    }
    #region ExpFlyText region
    class ExpFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        /// <summary>
        /// Experience text placed above the anchor's head that eases toward it as the anchor moves.
        /// </summary>
        const float c_iDelayTime = 1f;
        public ExpFlyTextManager(IXUIList list)
            : base(list)
        {
        }
        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            base.ApplyText(entity, sText, attachTarget);
            // The point 0.2 above the top of the anchor goes into the main camera's screen space,
            // then back through the UI camera into UI world space.
            Vector3 pos = attachTarget.Position;
            pos.y = pos.y + (attachTarget.Height + 0.2f);
            Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint(pos);
            Vector3 wordPos = ServiceLocator<UIFactory>.Get().GetCamera().ScreenToWorldPoint(screenPos);
            // World z and then local z are both zeroed, so the row stays on the UI plane whatever
            // depth the conversion returns.
            wordPos.z = 0;
            entity.Transform().position = wordPos;
            Vector3 vec = entity.Transform().localPosition;
            vec.z = 0;
            entity.Transform().localPosition = vec;
            // The item's animation is restarted from the beginning, so a reused row plays its
            // entry animation again.
            Animation ani = entity.ListItem().gameObject.animation;

            if (null != ani)
            {
                ani.Stop();
                ani.Play();
            }

            // Replaces the text set by the base call with a fixed prefix followed by the amount.
            entity.Label().SetText(StringTable.CachedString2443() + sText);
        }
        protected override void Animate(ref FlyTextEntity entity, float fAlphaSpan)
        {
            base.Animate(ref entity, fAlphaSpan);
            Vector3 pos = entity.Anchor().Position;
            pos.y = pos.y + (entity.Anchor().Height + 0.2f);
            Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint(pos);
            Vector3 wordPos = ServiceLocator<UIFactory>.Get().GetCamera().ScreenToWorldPoint(screenPos);
            Vector3 targetPos = Vector3.zero;
            // Moves 10% of the remaining distance each frame. Starting at x 0 with the target at
            // 10, the row is at 1 after one frame and 1.9 after two, so it trails a moving anchor
            // smoothly.
            targetPos.x = Mathf.Lerp(entity.Transform().position.x, wordPos.x, 0.1f);
            targetPos.y = Mathf.Lerp(entity.Transform().position.y, wordPos.y, 0.1f);
            entity.Transform().position = targetPos;
        }
    }
    #endregion ExpFlyText region
    #region DamageFlyText region
    /// <summary>
    /// Damage text placed above the anchor's head that stays for 3 seconds and eases toward the
    /// anchor like experience text.
    /// </summary>
    class DamageFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        const float c_iLocalDelayTime = 0.2f;
        const float c_iSpeed = 2f;

        public DamageFlyTextManager(IXUIList list)
            : base(list)
        {
            lifetime = 3;
        }

        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            base.ApplyText(entity, sText, attachTarget);

            Vector3 pos = attachTarget.Position;
            pos.y = pos.y + (attachTarget.Height + 0.2f);
            Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint(pos);
            Vector3 wordPos = ServiceLocator<UIFactory>.Get().GetCamera().ScreenToWorldPoint(screenPos);
            wordPos.z = 0;
            entity.Transform().position = wordPos;
            Vector3 vec = entity.Transform().localPosition;
            vec.z = 0;
            entity.Transform().localPosition = vec;
            Animation ani = entity.ListItem().gameObject.animation;

            if (null != ani)
            {
                ani.Stop();
                ani.Play();
            }

            // Sets the plain text again after positioning; Dodge and Cure override it after this
            // call.
            entity.Label().SetText(sText);
        }
        /// <summary>
        /// The second argument is the entry's age in seconds, passed on unchanged to the base fade.
        /// </summary>
        protected override void Animate(ref FlyTextEntity entity, float iCurTime)
        {
            base.Animate(ref entity, iCurTime);

            Vector3 pos = entity.Anchor().Position;
            pos.y = pos.y + (entity.Anchor().Height + 0.2f);
            Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint(pos);
            Vector3 wordPos = ServiceLocator<UIFactory>.Get().GetCamera().ScreenToWorldPoint(screenPos);
            Vector3 targetPos = Vector3.zero;
            targetPos.x = Mathf.Lerp(entity.Transform().position.x, wordPos.x, 0.1f);
            targetPos.y = Mathf.Lerp(entity.Transform().position.y, wordPos.y, 0.1f);
            entity.Transform().position = targetPos;
            // Re-zeroes local depth after the world-space move, because the lerped position takes
            // its z from Vector3.zero in world space.
            Vector3 vec = entity.Transform().localPosition;
            vec.z = 0;
            entity.Transform().localPosition = vec;
        }
    }
    #endregion DamageFlyText region
    #region DodgeFlyText region
    /// <summary>
    /// Damage text whose label gets a localized prefix and a fixed green color; positioning and
    /// motion come from DamageFlyTextManager.
    /// </summary>
    class DodgeFlyTextManager : DamageFlyTextManager
    {
        string m_sDodgeText = string.Empty;
        public DodgeFlyTextManager(IXUIList list)
            : base(list)
        {
            // The prefix is looked up once here, when the manager is built in Init.
            m_sDodgeText = NetworkManager.Instance().GetText(StringTable.CachedString2445());
        }

        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            base.ApplyText(entity, sText, attachTarget);
            // Overwrites the text the damage base set, adding the prefix in front of the given
            // text.
            entity.Label().SetText(m_sDodgeText + sText);
            // The color is set on every show, so a reused row of this pool always shows in this
            // green.
            entity.Label().Color = new Color32(42, 212, 46, 255);
        }
    }
    #endregion DodgeFlyText region EndRegion

    #region CureFlyText region
    /// <summary>
    /// Damage text with a fixed prefix added before the base setup runs, so the base text and the
    /// final text are the same.
    /// </summary>
    class CureFlyTextManager : DamageFlyTextManager
    {
        public CureFlyTextManager(IXUIList list)
            : base(list)
        {
        }

        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            // The prefix is added before the base call, so the damage base already writes the
            // prefixed string.
            sText = StringTable.CachedString2446() + sText;
            base.ApplyText(entity, sText, attachTarget);
            entity.Label().SetText(sText);
        }
    }
    #endregion CureFlyText region EndRegion

    #region CritFlyText
    /// <summary>
    /// Critical-hit text with a localized prefix in red. It lasts one second and sticks to a point
    /// 70% up the anchor's height without easing.
    /// </summary>
    class CritFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        const float c_iLocalDelayTime = 0.5f;
        string m_sCrit_Text = string.Empty;
        public CritFlyTextManager(IXUIList list)
            : base(list)
        {
            lifetime = 1;
            // Like the dodge prefix, this text is looked up once when the manager is built.
            m_sCrit_Text = NetworkManager.Instance().GetText(StringTable.CachedString2447());
        }

        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            base.ApplyText(entity, sText, attachTarget);
            #region set FlyText appear body start position
            // Starts at 70% of the anchor's height, lower than the head point used by damage and
            // experience text.
            Vector3 pos = entity.Anchor().Position;
            pos.y = pos.y + entity.Anchor().Height * 0.7f;
            Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint(pos);
            Vector3 wordPos = ServiceLocator<UIFactory>.Get().GetCamera().ScreenToWorldPoint(screenPos);
            wordPos.z = 0;
            entity.Transform().position = wordPos;
            Vector3 vec = entity.Transform().localPosition;
            vec.z = 0;
            entity.Transform().localPosition = vec;
            #endregion set FlyText appear body start position

            entity.Label().SetText(m_sCrit_Text + sText);
            entity.Label().Color = Color.red;
            Animation ani = entity.ListItem().gameObject.animation;
            if (null != ani)
            {
                ani.Stop();
                ani.Play();
            }
        }
        /// <summary>
        /// Does not call the base, so alpha is never copied from AlphaVar here. The row snaps each
        /// frame to the anchor's current converted position.
        /// </summary>
        protected override void Animate(ref FlyTextEntity entity, float iCurTime)
        {
            Vector3 pos = entity.Anchor().Position;
            pos.y = pos.y + entity.Anchor().Height * 0.7f;
            Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint(pos);
            Vector3 wordPos = ServiceLocator<UIFactory>.Get().GetCamera().ScreenToWorldPoint(screenPos);
            entity.Transform().position = wordPos;
            Vector3 vec = entity.Transform().localPosition;
            vec.z = 0;
            entity.Transform().localPosition = vec;
        }
    }
    #endregion CritFlyText region EndRegion

    #region SystemInfoFlyText region
    /// <summary>
    /// System messages stacked upward from the list origin. At most three show at once, and each
    /// stays ten seconds with no per-frame motion.
    /// </summary>
    class SystemInfoFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        public SystemInfoFlyTextManager(IXUIList list)
            : base(list)
        {
            lifetime = 10;
        }

        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            base.ApplyText(entity, sText, attachTarget);

            entity.Label().SetText(sText);
            Animation ani = entity.ListItem().gameObject.animation;
            if (null != ani)
            {
                ani.Stop();
                ani.Play();
            }
            #region set SystemInfo form start position
            // iLine counts the older visible entries already placed. The new entry is not in the
            // list yet, because ShowWithAnchor adds it only after ApplyText returns.
            int iLine = 0;
            Vector3 vec = Vector3.zero;
            entity.Transform().localPosition = vec;
            // vec now sits just above the new message at the origin and becomes the start for the
            // next older one.
            vec.y = vec.y + entity.Label().RelativeSize.y;
            #endregion set SystemInfo form start position

            var it = entities.First;
            while (null != it)
            {
                LinkedListNode<FlyTextEntity> nextIt = it.Next;
                if (!it.Value.IsLabelVisible()) break;
                FlyTextEntity entity2 = it.Value;
                // Only the two newest older messages stay; later ones are hidden and moved to the
                // back. With label heights of 20, the new message sits at y 0, the next two at 20
                // and 40, and the fourth is hidden.
                if (iLine >= 2)
                {
                    entity2.SetLabelVisible(false);
                    entities.Remove(it);
                    entities.AddLast(entity2);
                }
                else
                {
                    entity2.ListItem().gameObject.transform.localPosition = vec;
                    vec.y = vec.y + entity2.Label().RelativeSize.y;
                }
                ++iLine;
                it = nextIt;
            }
        }
        /// <summary>
        /// Empty on purpose, so messages neither fade nor move and leave only when the base
        /// lifetime runs out.
        /// </summary>
        protected override void Animate(ref FlyTextEntity entity, float fAlphaSpan)
        {
        }
    }
    #endregion SystemInfoFlyText region EndRegion

    #region BulletinFlyText region
    /// <summary>
    /// Bulletin banner text that scrolls from right to left. Entries queue behind each other and
    /// expire by position, not by lifetime.
    /// </summary>
    class BulletinFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        /// <summary>
        /// Scroll speed in UI units per second, scaled by Time.deltaTime in Animate.
        /// </summary>
        private const float s_fSpeed = 100;
        public BulletinFlyTextManager(IXUIList list)
            : base(list)
        {
            lifetime = 10;
        }

        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            base.ApplyText(entity, sText, attachTarget);

            entity.Label().SetText(sText);
            Animation ani = entity.Transform().gameObject.animation;
            if (null != ani)
            {
                ani.Stop();
                ani.Play();
            }
            #region set bulletin form start position
            Vector3 vec = Vector3.zero;
            // The front entry is the most recently queued bulletin. A new one starts 30 units
            // after that entry's right edge so messages do not overlap.
            if (null != entities.First)
            {
                var tempEntity = entities.First.Value;
                if (tempEntity.IsLabelVisible())
                {
                    vec.x = tempEntity.Transform().localPosition.x + tempEntity.Label().RelativeSize.x + 30;
                }
            }
            // Never starts left of x 1024. If the previous bulletin ends at 1100 + 400 + 30 =
            // 1530, the new one starts at 1530; if it has already scrolled to 200 + 300 + 30 =
            // 530, the start is raised to 1024.
            if (vec.x < 1024) vec.x = 1024;
            entity.Transform().gameObject.transform.localPosition = vec;
            #endregion set bulletin form start position
        }
        /// <summary>
        /// Same walk and 50-entry pool rule as the base, but an entry expires when its right edge
        /// has passed x -1024 instead of when its lifetime ends.
        /// </summary>
        public override void UpdateEntries()
        {
            float iCurTime = Time.time;
            var it = entities.First;
            while (null != it)
            {
                LinkedListNode<FlyTextEntity> nextIt = it.Next;
                if (!it.Value.IsLabelVisible()) break;
                FlyTextEntity entity = it.Value;
                float fTimeSpan = iCurTime - entity.SpawnTime();
                // Right edge of the text: left position plus label width. A 400-wide label at x
                // -1500 ends at -1100 and is recycled.
                float fEndPos = entity.Transform().localPosition.x + entity.Label().RelativeSize.x;
                if (fEndPos > -1024)
                {
                    Animate(ref entity, fTimeSpan);
                }
                else
                {
                    if (entities.Count <= 50)
                    {
                        entity.SetLabelVisible(false);
                        entities.Remove(it);
                        entities.AddLast(entity);
                    }
                    else
                    {
                        itemList.DelListItem(entity.ListItem());
                        entities.Remove(it);
                    }
                }
                it = nextIt;
            }
        }
        protected override void Animate(ref FlyTextEntity entity, float fAlphaSpan)
        {
            Vector3 vec = entity.Transform().localPosition;
            // Frame-rate independent scroll: at 100 units per second, a 0.02 second frame moves
            // the text 2 units left.
            vec.x = vec.x - s_fSpeed * Time.deltaTime;
            entity.Transform().localPosition = vec;
        }
    }
    #endregion BulletinFlyText region EndRegion
    #region BCFlyText
    /// <summary>
    /// Single-slot notice: showing a new one hides every older visible entry, so only the newest
    /// stays, and it expires after ten seconds.
    /// </summary>
    class BCFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        public BCFlyTextManager(IXUIList list)
            : base(list)
        {
            lifetime = 10;
        }
        protected override void ApplyText(FlyTextEntity entity, string sText, LocalPlayer attachTarget)
        {
            base.ApplyText(entity, sText, attachTarget);

            entity.Label().SetText(sText);
            Animation ani = entity.Transform().gameObject.animation;
            if (null != ani)
            {
                ani.Stop();
                ani.Play();
            }
            // The new entry is not in the list yet, so this loop hides only older ones. They stay
            // where they are, and ShowWithAnchor can pick them up from the tail for reuse.
            var it = entities.First;
            while (null != it)
            {
                LinkedListNode<FlyTextEntity> nextIt = it.Next;
                if (!it.Value.IsLabelVisible()) break;
                FlyTextEntity entity2 = it.Value;
                entity2.SetLabelVisible(false);
                it = nextIt;
            }
        }
        /// <summary>
        /// Empty, so the notice keeps full alpha and a fixed position for its whole life.
        /// </summary>
        protected override void Animate(ref FlyTextEntity entity, float fAlphaSpan)
        {
        }
    }
    #endregion BCFlyText region EndRegion


    #endregion flyText
}
