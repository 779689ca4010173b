/*
 * Runs a pick-one-of-ten reward card dialog as a small state machine kept in _state. A click on a
 * card while Idle records its index and moves to Selecting. Each SetState call or refresh repaints
 * the cards through OnRefresh for the current state. Update then advances Flipping to Revealing
 * after 0.5 seconds and Revealing to Revealed after 0.4 seconds. It measures this from the _time
 * that OnRefresh stamps on entering each state, so the stamp and the timed step depend on each
 * other. Revealed lays out a shuffled set from the reward pool with the awarded entry placed under
 * the card the player clicked.
 */
namespace Game.UI
{
    using System;
    using System.Collections.Generic;
    using App.Configuration;
    using Catalog;
    using Core;
    using Frames;
    using Game.UI.UICommon;
    using Gameplay;
    using Localization;
    using Platform;
    using UnityEngine;

    public partial class DlgAwardCard : DlgBase<DlgAwardCard, DlgAwardCardBehaviour>
    {
        private const int Card_count = 10;
        private const float Flip_animation_duration = 0.5f;
        private const float Flip_card_duration = 0.4f;
        /// <summary>
        /// Index in the card list of the card the player clicked; -1 until the first click while
        /// Idle, and read by the Flipping, Revealing and shuffle steps.
        /// </summary>
        private int _choice_index = -1;
        /// <summary>
        /// Drives both OnRefresh's layout and the timed transitions in Update; it starts as Idle,
        /// the enum's first value.
        /// </summary>
        private ShowState _state;
        /// <summary>
        /// Time.time stamped when OnRefresh enters Flipping or Revealing, so Update's elapsed-time
        /// checks count from that repaint.
        /// </summary>
        private float _time;
        /// <summary>
        /// Supplies _choiceId, the awarded item id, and _presentType, which selects the reward pool
        /// list.
        /// </summary>
        private AwardInfo _awardInfo;

        public AwardInfo AwardInfo
        {
            get
            {
                return this._awardInfo;
            }
            set
            {
                this._awardInfo = value;
            }
        }

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2333();
            }
        }

        /// <summary>
        /// Every card's effect child has its animation and particles stopped before the first
        /// refresh, so effects left playing from an earlier showing do not carry over.
        /// </summary>
        protected override void OnShow()
        {
            // The ten face-down cards of the prefab (each with its effect child); a list loaded without it makes them here.
            while (base.GetBehaviour().m_CardList.Count < 10)
            {
                new GameObject(StringTable.CachedString2334()).transform.parent = base.GetBehaviour().m_CardList.AddListItem().gameObject.transform;
            }
            for (int i = 0; i < base.GetBehaviour().m_CardList.Count; i++)
            {
                IXUIListItem listItem = base.GetBehaviour().m_CardList.GetItemByIndex(i);
                if (listItem != null)
                {
                    GameObject animEffect = listItem.gameObject.transform.FindChild(StringTable.CachedString2334()).gameObject;
                    if (animEffect != null)
                    {
                        if (animEffect.animation != null)
                        {
                            animEffect.animation.Stop();
                        }
                        ParticleSystem[] particles = animEffect.GetComponentsInChildren<ParticleSystem>();
                        foreach (ParticleSystem par in particles)
                        {
                            if (par != null)
                            {
                                par.Stop();
                            }
                        }
                    }
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// When the dialog is hidden, showing it runs OnShow, which refreshes; when it is already
        /// visible it is refreshed directly, so the new state is painted either way.
        /// </summary>
        public void SetState(ShowState state)
        {
            this._state = state;
            if (!base.IsVisible())
            {
                base.SetVisible(true);
            }
            else
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// A state only advances after OnRefresh has set _time on entering it, so a state set
        /// without a refresh would compare against a stale timestamp.
        /// </summary>
        public override void Update()
        {
            this.UpdateServerDraw();
            // The two thresholds, 0.5 and 0.4 seconds, match the flip constants above; using else
            // means at most one step happens per frame, so Flipping to Revealed takes at least two
            // frames.
            if ((this._state == ShowState.Flipping) && ((Time.time - this._time) > 0.5f))
            {
                this._state = ShowState.Revealing;
                this.Refresh();
            }
            else
            {
                if ((this._state == ShowState.Revealing) && ((Time.time - this._time) > 0.4f))
                {
                    this._state = ShowState.Revealed;
                    this.Refresh();
                }
            }
        }

        protected override void OnRefresh()
        {
            switch (this._state)
            {
                // Idle and Selecting share a face-down layout: on each card the first picture is
                // shown, the item picture is hidden, the name label is cleared and the group is
                // hidden, and the award label is cleared too.
                case ShowState.Idle:
                case ShowState.Selecting:
                {
                    for (int i = 0; i < base.GetBehaviour().m_CardList.Count; i++)
                    {
                        IXUIListItem listItem = base.GetBehaviour().m_CardList.GetItemByIndex(i);
                        if (listItem != null)
                        {
                            IXUIPicture CardIcon = listItem.GetUIObject(StringTable.CachedString2335()) as IXUIPicture;
                            if (CardIcon != null)
                            {
                                CardIcon.SetVisible(true);
                            }
                            CardIcon = listItem.GetUIObject(StringTable.CachedString2336()) as IXUIPicture;
                            if (CardIcon != null)
                            {
                                CardIcon.SetVisible(false);
                            }
                            listItem.SetText(StringTable.CachedString2192(), StringTable.ResourceString8());
                            IXUIGroup group = listItem.GetUIObject(StringTable.CachedString2337()) as IXUIGroup;
                            if (group != null)
                            {
                                group.SetVisible(false);
                            }
                        }
                    }
                    base.GetBehaviour().m_Label_Award.SetText(StringTable.ResourceString8());
                    break;
                }
                // Only the clicked card plays its effect animation; each particle system is
                // stopped before Play so it restarts from the beginning rather than continuing.
                case ShowState.Flipping:
                {
                    // Starts the 0.5 second window that Update waits on before moving to
                    // Revealing.
                    this._time = Time.time;
                    IXUIListItem flashCard = base.GetBehaviour().m_CardList.GetItemByIndex(this._choice_index);
                    if ((flashCard != null) && (flashCard != null))
                    {
                        GameObject animEffect = flashCard.gameObject.transform.FindChild(StringTable.CachedString2334()).gameObject;
                        if ((animEffect != null) && (animEffect != null))
                        {
                            if (animEffect.animation != null)
                            {
                                animEffect.animation.Play();
                            }
                            ParticleSystem[] particles = animEffect.GetComponentsInChildren<ParticleSystem>();
                            foreach (ParticleSystem par in particles)
                            {
                                if (par != null)
                                {
                                    par.Stop();
                                    par.Play();
                                }
                            }
                        }
                    }
                    break;
                }
                // Resets the timer for Update's 0.4 second wait before Revealed.
                case ShowState.Revealing:
                {
                    this._time = Time.time;
                    for (int j = 0; j < base.GetBehaviour().m_CardList.Count; j++)
                    {
                        IXUIListItem listItem = base.GetBehaviour().m_CardList.GetItemByIndex(j);
                        if (listItem != null)
                        {
                            // The clicked card shows its item picture and group and takes the
                            // awarded item's icon, and the shared award label gets that item's
                            // name tinted by its quality.
                            if (j == this._choice_index)
                            {
                                IXUIPicture CardIcon = listItem.GetUIObject(StringTable.CachedString2336()) as IXUIPicture;
                                if (CardIcon != null)
                                {
                                    CardIcon.SetVisible(true);
                                }
                                IXUIGroup group = listItem.GetUIObject(StringTable.CachedString2337()) as IXUIGroup;
                                if (group != null)
                                {
                                    group.SetVisible(true);
                                }
                                // The item is looked up by the awarded id, not by whatever entry
                                // the shuffle later puts at this index; GetRandItems makes the two
                                // agree by swapping.
                                ItemData item = ItemManager.Instance().Find(this.AwardInfo._choiceId);
                                if (listItem != null)
                                {
                                    listItem.SetIconTexture(item.Source().Icon());
                                    base.GetBehaviour().m_Label_Award.Color = AttributeFormatter.QualityColors[item.Source().Quality()];
                                    base.GetBehaviour().m_Label_Award.SetText(item.Source().Name());
                                }
                            }
                            // The other cards play their effect animation with particles stopped,
                            // so only the clicked card's particles were started.
                            if (j != this._choice_index)
                            {
                                GameObject animEffect = listItem.gameObject.transform.FindChild(StringTable.CachedString2334()).gameObject;
                                if ((animEffect != null) && (animEffect != null))
                                {
                                    if (animEffect.animation != null)
                                    {
                                        animEffect.animation.Play();
                                    }
                                    ParticleSystem[] particles = animEffect.GetComponentsInChildren<ParticleSystem>();
                                    foreach (ParticleSystem par in particles)
                                    {
                                        if (par != null)
                                        {
                                            par.Stop();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
                // Nothing is drawn without AwardInfo; the card list is filled index by index from
                // the shuffled entries.
                case ShowState.Revealed:
                {
                    if (this.AwardInfo != null)
                    {
                        List<RewardEntry> itemList = this.GetRandItems();
                        for (int k = 0; ((itemList != null) && (k < base.GetBehaviour().m_CardList.Count)) && (k < itemList.Count); k++)
                        {
                            RewardEntry item2 = itemList[k];
                            // A null entry ends the refresh early, so cards from that index on
                            // keep their previous look.
                            if (item2 == null)
                            {
                                return;
                            }
                            IXUIListItem listItem = base.GetBehaviour().m_CardList.GetItemByIndex(k);
                            if (listItem != null)
                            {
                                IXUIPicture CardIcon = listItem.GetUIObject(StringTable.CachedString2335()) as IXUIPicture;
                                if (CardIcon != null)
                                {
                                    CardIcon.SetVisible(false);
                                }
                                CardIcon = listItem.GetUIObject(StringTable.CachedString2336()) as IXUIPicture;
                                // The first picture is hidden and the item picture gets the
                                // entry's icon; DataType and Data are stored on the list item so a
                                // later click in Revealed can hand the item to the click handler.
                                ItemData itemInfo = ItemManager.Instance().Find(item2.Id());
                                if (((CardIcon != null) && (itemInfo != null)) && (itemInfo != null))
                                {
                                    CardIcon.SetVisible(true);
                                    if (itemInfo != null)
                                    {
                                        CardIcon.SetTexture(itemInfo.Source().Icon());
                                        listItem.DataType = 1;
                                        listItem.Data = itemInfo;
                                    }
                                    // The count text is only written for counts of at least 1, so
                                    // a card whose count is below 1 keeps whatever text that slot
                                    // already had.
                                    if (item2.Count() >= 1)
                                    {
                                        listItem.SetText(StringTable.CachedString2300(), item2.Count().ToString());
                                    }
                                }
                                IXUILabel label = listItem.GetUIObject(StringTable.CachedString2192()) as IXUILabel;
                                if ((label != null) && (itemInfo != null))
                                {
                                    // The name label takes the quality color from
                                    // AttributeFormatter.QualityColors indexed by the item's
                                    // quality, the same rule used for the award label.
                                    label.Color = AttributeFormatter.QualityColors[itemInfo.Source().Quality()];
                                    label.SetText(itemInfo.Source().Name());
                                }
                                IXUIGroup group = listItem.GetUIObject(StringTable.CachedString2337()) as IXUIGroup;
                                if (group != null)
                                {
                                    group.SetVisible(true);
                                }
                            }
                        }
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }
        }

        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClose));
            base.GetBehaviour().m_CardList.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnClickCard));
        }

        /// <summary>
        /// Closing is refused while Idle, before any card is picked, with a localized fly-text
        /// message; from any other state the dialog is hidden. The handler always returns true.
        /// </summary>
        private bool OnClose(IXUIButton btn)
        {
            if (this._state == ShowState.Idle)
            {
                DlgFlyText.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2338()));
                return true;
            }
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Only the first click in Idle counts as the pick: it sends a time request over the
        /// network client, records the index and moves to Selecting. Clicks in Selecting, Flipping
        /// or Revealing are ignored.
        /// </summary>
        private bool OnClickCard(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }
            if (this._state == ShowState.Idle)
            {
                GrailNetwork.GetNetworkClient().RequestTime();
                this._state = ShowState.Selecting;
                this._choice_index = item.Index;
                this.ReqDrawCard(item.Index);
                return true;
            }
            // After the reveal, a click passes the list item, with the Data set in Revealed, to
            // the TipManager service.
            if (this._state == ShowState.Revealed)
            {
                Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            }
            return true;
        }

        /// <summary>
        /// Builds ten entries: the awarded entry, then the pool's guaranteed entries, then filler
        /// taken from a random offset. These are drawn in random order and the awarded entry is
        /// swapped into the clicked slot. Returns null when AwardInfo is missing or the awarded id
        /// is not in the pool.
        /// </summary>
        private List<RewardEntry> GetRandItems()
        {
            if ((this.AwardInfo == null) || (this.AwardInfo == null))
            {
                return null;
            }
            List<RewardEntry> itemList = RewardPool.Instance().GetEntries((int) this.AwardInfo._presentType);
            RewardEntry choice = null;
            foreach (RewardEntry item2 in itemList)
            {
                if ((item2 != null) && (item2.Id() == this.AwardInfo._choiceId))
                {
                    choice = item2;
                    break;
                }
            }
            if (choice == null)
            {
                return null;
            }
            List<RewardEntry> res = new List<RewardEntry>();
            res.Add(choice);
            // Guaranteed entries are moved out of itemList so the filler pass cannot pick them
            // again; i-- revisits the index that RemoveAt shifted down, and the loop stops once
            // res holds 10.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (((itemList[i] != null) && (itemList[i] != null)) && itemList[i].IsGuaranteed())
                {
                    res.Add(itemList[i]);
                    itemList.RemoveAt(i);
                    i--;
                }
                if (res.Count >= 10)
                {
                    break;
                }
            }
            // Filler reads consecutive pool entries with wraparound, starting at startindex plus
            // res.Count. For example, with 4 already chosen, startindex 7 and 20 entries left,
            // indices 11 through 16 are taken; null entries are skipped, not replaced.
            int startindex = UnityEngine.Random.Range(0, itemList.Count);
            for (int i = res.Count; i < 10; i++)
            {
                RewardEntry tempItem = itemList[(startindex + i) % itemList.Count];
                if (tempItem != null)
                {
                    res.Add(tempItem);
                }
            }
            List<RewardEntry> final = new List<RewardEntry>();
            int choiceIndex = 0;
            // Each pass picks a random remaining element of res and removes it, giving a random
            // order without repeats; choiceIndex keeps the last position where the awarded entry
            // landed.
            for (int i = 0; (i < 10) && (res.Count > 0); i++)
            {
                int select = UnityEngine.Random.Range(0, res.Count);
                RewardEntry tempItem = res[select];
                if (tempItem != null)
                {
                    final.Add(tempItem);
                }
                if (tempItem == choice)
                {
                    choiceIndex = i;
                }
                res.RemoveAt(select);
            }
            // Example: the player clicked card 2 and the draw put the awarded entry at 6, so
            // final[2] and final[6] trade places and the clicked card always reveals the award.
            if (((this._choice_index >= 0) && (this._choice_index < final.Count)) && (this._choice_index != choiceIndex))
            {
                RewardEntry temp = final[this._choice_index];
                final[this._choice_index] = choice;
                final[choiceIndex] = temp;
            }
            return final;
        }

        /// <summary>
        /// Idle waits for a click, Selecting holds the pick, Flipping plays the chosen card's
        /// effect, Revealing shows the chosen item, and Revealed shows every card.
        /// </summary>
        public enum ShowState
        {
            Idle,
            Selecting,
            Flipping,
            Revealing,
            Revealed
        }
    }
}
