/*
 * Builds the confirmation text for a repeated dungeon run from shared state. The selected dungeon
 * and requested run count come from the DlgEctypeEntry singleton, the VIP level and the player's
 * own SweepNum from PlayerRole, and per-run prices from GameConfig. RefreshImplement recomputes
 * the tip label each time the dialog is shown, so the entry dialog's values must be set before
 * showing it. The OK handler copies the run count and the m_GoldCard flag into DlgSweepProcess and
 * then sends the server request, while the cancel handler only hides the dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using client.quest;
using GCGame.Table;
using Game.Logic;
using client.item;

namespace Game.UI
{
    public class DlgSweep : DlgBase<DlgSweep, DlgSweepBehaviour>
    {
        /// <summary>
        /// This flag goes both to DlgSweepProcess and into the request packet, and NotifyEnterWorld
        /// resets it to false.
        /// </summary>
        private bool m_GoldCard;

        public override string fileName
        {
            get { return "DlgSweep.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnButtonOKClick);
            uiBehaviour.m_Button_No.RegisterClickEventHandler(OnButtonNOClick);
        }

        protected override void OnShow()
        {
            // Refresh runs on every show, so the costs follow any change to the VIP level, run
            // count or the player's SweepNum made while the dialog was hidden.
            Refresh();
        }

        public void NotifyEnterWorld()
        {
            m_GoldCard = false;
        }

        protected override void RefreshImplement()
        {
            if (DlgEctypeEntry.singleton.EctypeData != null)
            {
                string sTemp = string.Empty;
                int dwMoney = 0;
                int dwGold = 0;
                DataDrawcard pDrawCard = DataDrawcardManager.Instance.GetDataByDrawCardID(DlgEctypeEntry.singleton.EctypeData.DrawCardID);
                if (pDrawCard != null)
                {
                    // Each VIP tier the player has reached adds its two-element [money, gold]
                    // pair, and a tier whose list lacks exactly two entries is skipped. For
                    // example, VIP 3 reaching tiers 1 to 3 with costs (100,0), (0,20) and (50,0)
                    // gives money 150 and gold 20.
                    if (PlayerRole.Instance.VipLv >= pDrawCard.CardVIPLv1 && pDrawCard.CardCost1.Count == 2)
                    {
                        dwMoney += pDrawCard.CardCost1[0];
                        dwGold += pDrawCard.CardCost1[1];
                    }

                    if (PlayerRole.Instance.VipLv >= pDrawCard.CardVIPLv2 && pDrawCard.CardCost2.Count == 2)
                    {
                        dwMoney += pDrawCard.CardCost2[0];
                        dwGold += pDrawCard.CardCost2[1];
                    }

                    if (PlayerRole.Instance.VipLv >= pDrawCard.CardVIPLv3 && pDrawCard.CardCost3.Count == 2)
                    {
                        dwMoney += pDrawCard.CardCost3[0];
                        dwGold += pDrawCard.CardCost3[1];
                    }

                    if (PlayerRole.Instance.VipLv >= pDrawCard.CardVIPLv4 && pDrawCard.CardCost4.Count == 2)
                    {
                        dwMoney += pDrawCard.CardCost4[0];
                        dwGold += pDrawCard.CardCost4[1];
                    }

                    if (PlayerRole.Instance.VipLv >= pDrawCard.CardVIPLv5 && pDrawCard.CardCost5.Count == 2)
                    {
                        dwMoney += pDrawCard.CardCost5[0];
                        dwGold += pDrawCard.CardCost5[1];
                    }

                    // The per-run totals scale by the requested run count, so with 10 runs the
                    // example above becomes 1500 money and 200 gold.
                    dwMoney *= (int)DlgEctypeEntry.singleton.SweepNum;
                    dwGold *= (int)DlgEctypeEntry.singleton.SweepNum;

                    // When both currencies are nonzero the combined format is used. A single
                    // nonzero currency uses the one-item format with its own name, and when both
                    // are zero the text stays empty.
                    if (dwMoney > 0 && dwGold > 0)
                    {
                        {
                            sTemp = string.Format(LocalString.Instance.Get("LocalName_Sweep_PayCardCostAll"), LocalString.Instance.Get("LocalName_Attr_Money"), dwMoney
                                , LocalString.Instance.Get("LocalName_Attr_Gold"), dwGold);
                        }
                    }
                    else if (dwMoney > 0)
                    {
                        {
                            sTemp = string.Format(LocalString.Instance.Get("LocalName_Sweep_PayCardCost"), LocalString.Instance.Get("LocalName_Attr_Money"), dwMoney);
                        }
                    }
                    else if (dwGold > 0)
                    {
                        {
                            sTemp = string.Format(LocalString.Instance.Get("LocalName_Sweep_PayCardCost"), LocalString.Instance.Get("LocalName_Attr_Gold"), dwGold);
                        }
                    }
                }
            }

            // When the player's SweepNum covers the request, the tip shows only the fatigue total
            // (CostFatigue times runs) and the run count, with no currency charge.
            if (PlayerRole.Instance.SweepNum >= DlgEctypeEntry.singleton.SweepNum)
            {
                uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCost1"),
                    (DlgEctypeEntry.singleton.EctypeData.CostFatigue * DlgEctypeEntry.singleton.SweepNum), DlgEctypeEntry.singleton.SweepNum));
            }
            else if (DlgEctypeEntry.singleton.SweepNum == 10u && PlayerRole.Instance.SweepNum < DlgEctypeEntry.singleton.SweepNum)
            {
                // A 10-run request charges only for the shortfall. Multi-mode dungeons use
                // SweepCost2, camp mode uses SweepCost3, and every other mode uses SweepCost.
                int iSweepCost = GameConfig.Instance.SweepCost;
                if (DlgEctypeEntry.singleton.EctypeData.Mode == (int)EctypeMode.ECTYPE_MULTI)
                {
                    iSweepCost = GameConfig.Instance.SweepCost2;
                }

                if (DlgEctypeEntry.singleton.EctypeData.Mode == (int)EctypeMode.ECTYPE_CAMP)
                {
                    iSweepCost = GameConfig.Instance.SweepCost3;
                }

                // The branch guarantees the player's SweepNum is below the requested count, so
                // this unsigned difference cannot wrap. Requesting 10 with 4 left charges 6 times
                // the price.
                uint dwTemp = DlgEctypeEntry.singleton.SweepNum - PlayerRole.Instance.SweepNum;
                uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCost2"),
                    (DlgEctypeEntry.singleton.EctypeData.CostFatigue * DlgEctypeEntry.singleton.SweepNum), (dwTemp * iSweepCost)));
            }
            else
            {
                // Any other shortfall charges every requested run at the mode's price, so 5 runs
                // at price 2 shows 10.
                int iSweepCost = GameConfig.Instance.SweepCost;
                if (DlgEctypeEntry.singleton.EctypeData.Mode == (int)EctypeMode.ECTYPE_MULTI)
                {
                    iSweepCost = GameConfig.Instance.SweepCost2;
                }

                if (DlgEctypeEntry.singleton.EctypeData.Mode == (int)EctypeMode.ECTYPE_CAMP)
                {
                    iSweepCost = GameConfig.Instance.SweepCost3;
                }

                uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCost2"),
                    (DlgEctypeEntry.singleton.EctypeData.CostFatigue * DlgEctypeEntry.singleton.SweepNum),
                    (DlgEctypeEntry.singleton.SweepNum * iSweepCost)));
            }
        }

        //取消
        private bool OnButtonNOClick(IXUIButton iXUIButton)
        {
            // Hiding sends nothing and leaves m_GoldCard and the entry dialog's run count
            // unchanged.
            SetVisible(false);
            return true;
        }

        //确认
        private bool OnButtonOKClick(IXUIButton iXUIButton)
        {
            // The progress dialog receives the run count and gold-card flag before Send is called.
            DlgSweepProcess.singleton.SweepNum = DlgEctypeEntry.singleton.SweepNum;
            DlgSweepProcess.singleton.GoldCard = m_GoldCard;

            client.protocol.PtcC2GReq_RaidEctype pkg = new client.protocol.PtcC2GReq_RaidEctype();
            pkg.m_dwEctypeID = (uint)Ectype.Instance.EctypeID;
            pkg.m_dwCount = 1;
            pkg.m_bGoldCard = m_GoldCard;
            Client.Instance.Network.Send(pkg);
            return true;
        }
    }
}
