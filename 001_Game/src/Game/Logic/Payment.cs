/*
 * Drives the client side of in-app charging: a charge request goes to the server, and the server's
 * order reply is mostly turned into an SDK Pay call whose arguments depend on the build's SDK
 * platform id. The singleton also caches the server's first-charge info and shows the first-top-up
 * dialog from Update. It also tracks month-card purchases so that, on one platform setup, another
 * month-card charge is blocked for five minutes. SDK callbacks report success, cancel or failure
 * here, and a confirm exchange forwards an order id and pay info to the server and then the
 * server's result back to the SDK.
 */
using System;

using Game.Common;
using client.protocol;
using Game.UI;
using Game.Data;
using log4net;
using System.Text;

namespace Game.Logic
{
	class Payment
	{
	    const string m_FilePath = "config/user/userreceipt.xml";
		/// <summary>
		/// When either flag is true, Update will not show the first-top-up dialog; Reset clears
		/// both.
		/// </summary>
		public bool ServerFirstEnter = false;
		public bool UserCloseFirstPay = false; 
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(Payment));

        public bool IsThrid
        {
            get;
            set;
        }

		public bool EnablePay
		{
			get;
			set;
		}


        /// <summary>
        /// Looks up the current server's config by the name stored in UserHistory and passes the
        /// player id and zone id, both as strings, to the SDK's third-party pay call. If that
        /// server name has no config, only a fly-text message is shown and no payment starts.
        /// </summary>
        public void ChargeThird()
        {
            ServerInfoData curServerData = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
            if(null != curServerData)
            {
                m_Log.DebugFormat("ChargeThird:  {0}|{1}", PlayerRole.Instance.Id, curServerData.m_ZoneID.ToString());
                Game.Platform.Interface.Instance.PayThird(PlayerRole.Instance.Id.ToString(), curServerData.m_ZoneID.ToString());
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo("InvalidServerID");
            }
        }

		/// <summary>
		/// Created when the class is first used; the private constructor keeps this the only
		/// instance.
		/// </summary>
		static readonly Payment m_Instance = new Payment();
		public static Payment Instance
		{
			get
			{
				return m_Instance;
			}
		}

		//protocol varible
        private string vivoPayVersion = "1.0.0";
		/// <summary>
		/// Holds the last first-charge reply. It is null before that reply arrives and after Reset,
		/// so readers of FirstChargeInfo must handle null.
		/// </summary>
		private PtcG2CRes_FirstCharge m_FirstChageInfo = null;
		public PtcG2CRes_FirstCharge FirstChargeInfo
		{
			get
			{
				return m_FirstChageInfo;
			}
		}

		private Payment()
		{
			EnablePay = true;
		}

		public void Init()
		{
		}
        
        /// <summary>
        /// Acts only on an App Store build whose SDK platform id is 100, where it calls Pay with an
        /// empty order, a zero amount and empty info; on any other build it does nothing.
        /// </summary>
        public void InitReceipt()
        {
            if (Game.Platform.Interface.Instance.IsAppStoreVersion() && Game.Platform.Interface.Instance.GetSDKPlatform() == 100)
            {
                Game.Platform.Interface.Instance.Pay(string.Empty, 0f, string.Empty);
            }
        }

		public void Release()
		{
			Reset();
		}

		/// <summary>
		/// Clears the per-session charge state, including the month-card timestamp, so
		/// CheckMonthForPlatform allows a charge again at once. m_LastSendPaymentMsgTime is left as
		/// it is, so the send throttle carries over.
		/// </summary>
		public void Reset()
		{
			m_FirstChageInfo = null;
            isMonthCardPaying = false;
		    m_fLastMonthCardRechargeTime = 0;
		    ServerFirstEnter = false;
			UserCloseFirstPay = false; 
		}

		/// <summary>
		/// The request has no payload; the answer arrives later in OnMsgServerForFirstChargeInfo.
		/// </summary>
		public void SendReqForFirstChargeInfo()
		{
			m_Log.DebugFormat("[Payment]SendReqForFirstChargeInfo");
			PtcC2GReq_FirstCharge req = new PtcC2GReq_FirstCharge();
			Client.Instance.Network.Send(req);
		}

		public void OnMsgServerForFirstChargeInfo(PtcG2CRes_FirstCharge msg)
		{
			m_Log.DebugFormat("[Payment]OnMsgServerForFirstChargeInfo");
			for (int i = 0; i < msg.m_oVecFirstList.Count; ++i)
			{
				m_Log.DebugFormat("[Payment]{0}-info :{1}", i, msg.m_oVecFirstList[i]);
			}

			// Stored before the refresh so that a visible top-up dialog redraws with the new data;
			// a hidden dialog is not touched.
			m_FirstChageInfo = msg;

            if (DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.Refresh();
            }
		}

        /// <summary>
        /// On each call, shows the first-top-up dialog only when login reports the award should
        /// show, neither suppress flag is set, the player is in the main city, and the dialog is
        /// not already visible. Closing the dialog without setting UserCloseFirstPay lets a later
        /// call show it again.
        /// </summary>
        public void Update()
        {
			if (Login.Instance.ShowFirstChargeAward && !ServerFirstEnter && !UserCloseFirstPay  && UIManager.singleton.IsInMainCity() && !DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>.singleton.IsVisible())
			{
				DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>.singleton.SetVisible(true);
			}
        }

        /// <summary>
        /// The one-second throttle in SendMsgReqCharge may drop this request without any message.
        /// </summary>
        public void Charge(uint chargeType)
        {
            SendMsgReqCharge(chargeType);
        }

        /// <summary>
        /// Returns false only when IsCydia is true, the SDK platform id is 100, a month-card
        /// success has been recorded, and fewer than 300 seconds of game time have passed since it.
        /// For example, a success at time 100 blocks until time 400. Every other case returns true.
        /// </summary>
        public bool CheckMonthForPlatform()
        {
			if (Game.Platform.Interface.Instance.IsCydia() 
                && Game.Platform.Interface.Instance.GetSDKPlatform() == 100 
			    && m_fLastMonthCardRechargeTime > 0
                && UnityEngine.Time.time - m_fLastMonthCardRechargeTime < 5 * 60)
			{
				return false;
			}
			return true;
        }

		/// <summary>
		/// Second step of the order flow that the VivoPlugin case in OnMsgServerChargeOrder starts.
		/// The server returns the amount, order id and signature as octets, which are decoded to
		/// strings and passed to Pay with the product name, description and signature joined by
		/// '|'.
		/// </summary>
		public void OnMsgServerVivoChargeOrder(PtcG2CRes_VivoChargeInfo msg)
		{
	
			//解码并且赋值
            string orderAmount = string.Empty;
            string vivoOrder = string.Empty;
            string orderSignature = string.Empty;

            Define.GetStringFromOctets(msg.m_strorderAmount, ref orderAmount);
            Define.GetStringFromOctets(msg.m_strvivoOrder, ref vivoOrder);
            Define.GetStringFromOctets(msg.m_strvivoSignature, ref orderSignature);

            m_Log.InfoFormat("Recv Vivo Charge Order: type = {0}, amount = {1}, orderid = {2} orderSignature={3}",
                             msg.m_dwchargeType, orderAmount, vivoOrder,orderSignature);

		    var dataDiamond = DataDiamondManager.Instance.GetDataByIndex((int)msg.m_dwchargeType);
			if(dataDiamond != null)
			{
                try
                {
                    string productName = this.GetProductName(dataDiamond);

                    var productDesp = this.GetProductDesc(dataDiamond);

					var cash = (float)Convert.ToDouble(orderAmount);
					Game.Platform.Interface.Instance.Pay(vivoOrder, cash, productName + "|" + productDesp + "|" + orderSignature);
                }
                catch (Exception e)
                {
                  m_Log.ErrorFormat("VivoPay failed {0}",e.ToString());  
                }
			}
            else
            {
                m_Log.Error("VivoPay no Daimond Info");
            }
		}
            
		/// <summary>
		/// Handles the server's reply to PtcC2GReq_Charge. Only result 0 starts a payment: the
		/// diamond table row at m_btIndex supplies the price and product data, and the switch on
		/// the SDK platform id chooses how Pay's third argument is built. Results 380 and 1 only
		/// show localized messages.
		/// </summary>
		public void OnMsgServerChargeOrder(PtcG2CRes_Charge msg)
		{
            m_Log.ErrorFormat("Recv Charge Order: account = {0}, type = {1}, orderid = {2}, server = {3}", 
                                "test", msg.m_btIndex, msg.m_qwOrderID, string.IsNullOrEmpty(Login.Instance.ServerName)?"test":Login.Instance.ServerName);

            // get product name
		    if (msg.m_wResult == 0) // if 0 success
		    {
                // This default is the third argument in the branches that do not overwrite it,
                // such as the default case and the non-App-Store IOS case.
                string product_name = "代币充值"; // product info

		        switch (Game.Platform.Interface.Instance.GetSDKPlatform())
		        {
                    case (int)PlatformId.USPlatform_Visa:
                    case (int)PlatformId.USPlatform_Sofort:
                    case (int)PlatformId.USPlatform_Paypal:
                    case (int)PlatformId.USPlatform_Giropay:
                    case (int)PlatformId.USPlatform_Vippreferred:           
                        {
                            DataDiamond dd_US = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
                            product_name = dd_US.ProductId;
                            Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), dd_US.NeedRmb, product_name);
                        }
                        break;
				    // This case does not pay directly. It sends the amount, title, description and
				    // version to the server and waits for the signed order handled by
				    // OnMsgServerVivoChargeOrder. The amount is the price's ToString text.
				    case (int)PlatformId.VivoPlugin:
					{
						var dataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
						if(	dataDiamond != null)
						{
							string productName = this.GetProductName(dataDiamond);
							var req = new PtcC2GReq_VivoChargeInfo();
                            var productDesp = this.GetProductDesc(dataDiamond);
							req.m_qworderid = msg.m_qwOrderID;
							req.m_strorderAmount.replace(Encoding.UTF8.GetBytes(dataDiamond.NeedRmb.ToString()));
							req.m_strorderTitle.replace(System.Text.Encoding.UTF8.GetBytes(productName));
							req.m_strorderDesc.replace(System.Text.Encoding.UTF8.GetBytes(productDesp));
							req.m_dwchargeType = msg.m_btIndex;
							req.m_strversion.replace(System.Text.Encoding.UTF8.GetBytes(this.vivoPayVersion));
					        m_Log.DebugFormat("VivoPay send req: proder:{0} amount:{1} title:{2} desc:{3} type:{4}", req.m_qworderid,
					                          dataDiamond.NeedRmb, productName, productDesp, req.m_dwchargeType);
							Client.Instance.Network.Send(req);
						}
					}

						break;
				    case (int)PlatformId.Samgsung:
				    case (int)PlatformId.SamgsungChina:
						
						{
							var dataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
							if(dataDiamond == null)
								break;
                            string productInfo = "test";
                            Game.Platform.Interface.Instance.Pay(dataDiamond.ProductId.ToString(), dataDiamond.NeedRmb, productInfo);
						}

						break;
                    // App Store builds pass the product id and player id joined by '|'. Other
                    // builds pay with the default name and record whether the item is a month card
                    // (Type 2), so that OnSdkPaySuccess can start the cooldown.
                    case (int)PlatformId.IOS:
                        if (Game.Platform.Interface.Instance.IsAppStoreVersion())
                        {
                            var dataIos = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
                            if (dataIos == null)
                                break;

                            product_name = string.Format("{0}|{1}", dataIos.ProductId, PlayerRole.Instance.Id);
                            m_Log.DebugFormat("App Payment idx:{0} ProductId:{1}", dataIos.ProductId, PlayerRole.Instance.Id);
                            Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), dataIos.NeedRmb, product_name);
                        }
                        else
                        {
                            var dataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
                            if (dataDiamond != null)
                            {
                                Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), dataDiamond.NeedRmb, product_name);
                                if (dataDiamond.Type == 2)
                                {
                                    isMonthCardPaying = true;
                                }
                                else
                                {
                                    isMonthCardPaying = false;
                                }
                            }
                            else
                            {
                                m_Log.ErrorFormat("Charge: Can not find PayId {0}", msg.m_qwOrderID);
                                isMonthCardPaying = false;
                            }
                        }
                        break;
                    case (int)PlatformId.Anzhi:
                        {
                            var data_Anzhi = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);

                            // Month cards send the localized month-card name prefixed with 'p';
                            // any other type sends a fixed string.
                            if(data_Anzhi.Type == 2)
                            {
                                product_name = GetProductName(data_Anzhi);

                                product_name = "p" + product_name;
                            }
                            else
                            {
                                product_name = "n钻石";
                            }
                            Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), data_Anzhi.NeedRmb, product_name);
                            break;
                        }
                    case (int)PlatformId.YiXin:
				    case (int)PlatformId.Lianxiang:
				    case (int)PlatformId.MobileMM:
				    case (int)PlatformId.MobileMMIOSOL:
                    case (int)PlatformId.Kaopu :
                    case (int)PlatformId.Limei :
                    case (int)PlatformId.UC :
				    case (int)PlatformId.Lieyun:
						{
                            var data1 = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
                            // Only SDK platform ids 102 and 110 get a built name; the other ids in
                            // this group keep the default name.
                            if (102 == Game.Platform.Interface.Instance.GetSDKPlatform())
							{
                                    product_name = GetProductName(data1) + ": 支付RMB " + data1.NeedRmb;
                            }
                            if (110 == Game.Platform.Interface.Instance.GetSDKPlatform())
                            {
                                product_name = GetProductName(data1);
                            }

							Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), data1.NeedRmb, product_name);
						}
					    break;
				    case (int)PlatformId.Sumsung360:
				        {
							// Eight '|'-separated fields: gold, a fixed VIP label, level, guild,
							// name, id, server name and the default product name. The string is
							// built before the table lookup.
							string strGameInfo = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}",
                                                               RoleBag.Instance.Gold.ToString(),
                                                               "vip0",
                                                               PlayerRole.Instance.Level.ToString(),
                                                               PlayerRole.Instance.GuildName,
                                                               PlayerRole.Instance.Name,
                                                               PlayerRole.Instance.Id.ToString(),
                                                               UserHistory.Instance.ServerName,
                                                               product_name);
								
							var dataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
							if (dataDiamond != null)
							{
								Game.Platform.Interface.Instance.Pay(
								msg.m_qwOrderID.ToString(),  dataDiamond.NeedRmb, strGameInfo);
							}
				        }
				        break;
				    case (int)PlatformId.Samgsung360Lite:
				    case (int)PlatformId.Qihoo360:
					    {
						    var data = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
						    if (data != null)
						    {
							    // Pay's third argument is the configured callback URL; when it is
							    // empty the charge stops here with only a log entry.
							    if (!string.IsNullOrEmpty(GameConfig.Instance.PayCallBackUrlFor360))
							    {
									Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), data.NeedRmb, GameConfig.Instance.PayCallBackUrlFor360);
							    }
							    else
							    {
								    m_Log.ErrorFormat("null == GameConfig.Instance.PayCallBackUrlFor360");
							    }
						    }
						    else
						    {
							    m_Log.ErrorFormat(string.Format("Invalid Pay Idx:{0}", msg.m_btIndex));
						    }
					    }

					    break;
				    case (int)PlatformId.Sougou:
					    {
						    var dataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
						    if (null != dataDiamond)
						    {
							    // Month cards report a quantity of 1 and the month-card label;
							    // other types report their diamond count. The result has the form
							    // quantity|label|description.
							    if (dataDiamond.Type == 2)
							    {
								    product_name = "1" + "|" + string.Format(LocalString.Instance.Get("Charge_MonthCardDesc")) + "|";
                                    product_name += string.Format(LocalString.Instance.Get("Charge_Sougou_MonthCardDes"),
                                                                dataDiamond.NeedRmb,
                                                                "1",
                                                                string.Format(LocalString.Instance.Get("Charge_MonthCardDesc")));

							    }
							    else
							    {
									product_name = dataDiamond.Recharge + "|" + LocalString.Instance.Get("Charge_DiamondName") + "|";
								    product_name += string.Format(LocalString.Instance.Get("Charge_Sougou_MonthCardDes"),
									    dataDiamond.NeedRmb,
									    dataDiamond.Recharge,
                                        string.Format(LocalString.Instance.Get("Charge_DiamondName")));
							    }
                                
							     m_Log.Debug(product_name);

								Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), dataDiamond.NeedRmb, product_name);
						    }

					    }

					    break;
				    case (int)PlatformId.Oppo:
					    {
						    var dataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
						    if (null != dataDiamond)
						    {
							    if (dataDiamond.Type == 2)
							    {
                                    product_name = "1" + "|" + string.Format(LocalString.Instance.Get("Charge_MonthCardDesc")) + "|";
                                    product_name += string.Format(LocalString.Instance.Get("Charge_Oppo_MonthCardDes"),
                                                                    dataDiamond.NeedRmb,
                                                                    "1",
                                                                    string.Format(LocalString.Instance.Get("Charge_MonthCardDesc")));
							    }
							    else
							    {
                                    product_name = dataDiamond.Recharge + "|" + LocalString.Instance.Get("Charge_DiamondName") + "|";
                                        product_name += string.Format(LocalString.Instance.Get("Charge_Oppo_MonthCardDes"),
                                            dataDiamond.NeedRmb,
                                            dataDiamond.Recharge,
                                            string.Format(LocalString.Instance.Get("Charge_DiamondName")));
							    }
							    // The callback URL is only checked for being present; Pay receives
							    // the product string, not the URL.
							    if (!string.IsNullOrEmpty(GameConfig.Instance.PayCallBackUrlForOppo))
							    {
                                    Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), dataDiamond.NeedRmb, product_name);
							    }
							    else
							    {
								    m_Log.Error("null == GameConfig.Instance.PayCallBackUrlForOppo");
							    }
						    }
					    }

						break;
                    case (int)PlatformId.GM002:
                    case (int)PlatformId.Jolo:
                        {
                            var dataDiamond_NQ = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);
                            if (dataDiamond_NQ != null)
                            {
                                product_name = GetProductName(dataDiamond_NQ);
                                Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), dataDiamond_NQ.NeedRmb, product_name);
                            }
                        }
                        break;
                    case (int)PlatformId.LenovoGK:
                        {
                            var dataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);

                            if (null != dataDiamond)
                            {
                                #region 透传参数
                                // These fields are joined as amount|type|desc. A month card keeps
                                // amount "1", and any other type uses its diamond count.
                                string amount = "1";
                                string type = "diamond";
                                string desc = "gdbbpay";
                                if (dataDiamond.Type == 2)
                                {
                                    type = LocalString.Instance.Get("Charge_MonthCardDesc");
                                    desc = string.Format(LocalString.Instance.Get("Charge_EWAN_MonthCardDes"), dataDiamond.NeedRmb, amount, type);
                                }
                                else
                                {
                                    amount = dataDiamond.Recharge.ToString();
                                    type = LocalString.Instance.Get("Charge_DiamondName");
                                    desc = string.Format(LocalString.Instance.Get("Charge_EWAN_UsualCardDes"), dataDiamond.NeedRmb, amount, type);
                                }

                                m_Log.DebugFormat("PayInfo:{0} {1} {2}", amount, type, desc);

                                #endregion

                                Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), dataDiamond.NeedRmb, amount + "|" + type + "|" + desc);
                            }
                        }
                        break;
				    // Any platform id without its own case pays with the default product name.
				    default:
					    {
						    var mdataDiamond = DataDiamondManager.Instance.GetDataByIndex(msg.m_btIndex);

						    if (mdataDiamond != null)
						    {
								Game.Platform.Interface.Instance.Pay(msg.m_qwOrderID.ToString(), mdataDiamond.NeedRmb, product_name);
						    }
						    else
						    {
							    m_Log.ErrorFormat("Invalid PayData for Platform {0}",
								    Game.Platform.Interface.Instance.GetSDKPlatform());
						    }
					    }

					    break;
		        }
		    }

		    // Checked after the switch and separately from the success branch.
		    if (msg.m_wResult == 380)
		    {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Payment_Charge_Month_Card"));
		    }
		    if (msg.m_wResult == 1)
		    {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Payment_Failed"));
		    }
		}

		/// <summary>
		/// Type 1 formats the price, diamond count and diamond label, and Type 2 formats the price,
		/// a count of 1 and the month-card label. Any other type gives an empty string.
		/// </summary>
		public string GetProductDesc(DataDiamond dataDiamond)
		{
			if (dataDiamond.Type == 1)
			{
				string productType = LocalString.Instance.Get("Charge_DiamondName");
				return string.Format(LocalString.Instance.Get("Charge_RechargeOrderDesc"), dataDiamond.NeedRmb,dataDiamond.Recharge,productType);
			}
			else if (dataDiamond.Type == 2)
			{
				string productType = LocalString.Instance.Get("Charge_MonthCardDesc");
				return string.Format(LocalString.Instance.Get("Charge_MonthCardOrderDesc"), dataDiamond.NeedRmb,1,productType);
			}
			return "";
		}


		/// <summary>
		/// Type 1 puts the recharge amount into the recharge template and Type 2 into the
		/// month-card template; other types return an empty string.
		/// </summary>
		public string GetProductName(DataDiamond data)
		{
			if (data.Type == 1)
			{
				return string.Format(LocalString.Instance.Get("Charge_RechargeDesc"), data.Recharge);
			}
			else if (data.Type == 2)
			{
				return string.Format(LocalString.Instance.Get("Charge_MonthCardDesc"), data.Recharge);
			}
			return "";
		}

		/// <summary>
		/// A non-empty SDK message is logged at error level and shown as fly text; a null or empty
		/// one is only logged.
		/// </summary>
		public void OnMessageNotify(string notifyString)
		{
			if (string.IsNullOrEmpty(notifyString))
			{
				m_Log.Error("OnMessageNotify: notifyString is NULL");
				return;
			}
			m_Log.ErrorFormat("OnMessageNotify: {0}!", notifyString);
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(notifyString);
		}

		public void OnMessageDebug(string notifyString)
		{
			if (string.IsNullOrEmpty(notifyString))
			{
				m_Log.Error("OnMessageDebug: notifyString is NULL");
				return;
			}
			m_Log.ErrorFormat("OnMessageDebug: {0}!", notifyString);
		}

		#region charge
		/// <summary>
		/// Set only by the non-App-Store IOS branch. It is cleared by the success, cancel and fail
		/// callbacks but not by the invalid-order or submit callbacks. Only a success while it is
		/// set records m_fLastMonthCardRechargeTime.
		/// </summary>
		public bool isMonthCardPaying = false;
	    /// <summary>
	    /// Game time of the last month-card success. The value 0 means none, and
	    /// CheckMonthForPlatform then applies no cooldown.
	    /// </summary>
	    private float m_fLastMonthCardRechargeTime = 0f;
		/// <summary>
		/// Real time since startup of the last sent charge request, shared by CanCharge and
		/// SendMsgReqCharge.
		/// </summary>
		private float m_LastSendPaymentMsgTime = 0.0f;
		/// <summary>
		/// Uses the configured ChargeMinSeg gap, while SendMsgReqCharge uses a fixed one-second
		/// gap. For example, with ChargeMinSeg 3 and a send at 10.0, CanCharge stays false until
		/// after 13.0, yet a Charge call at 11.5 would still send.
		/// </summary>
		public bool CanCharge()
		{
			return UnityEngine.Time.realtimeSinceStartup > m_LastSendPaymentMsgTime + GameConfig.Instance.ChargeMinSeg;
		}

		/// <summary>
		/// A request within one real second of the previous send is dropped without notice.
		/// </summary>
		private void SendMsgReqCharge(uint chargetype)
		{
			if (UnityEngine.Time.realtimeSinceStartup > m_LastSendPaymentMsgTime + 1.0f)
			{
				m_LastSendPaymentMsgTime = UnityEngine.Time.realtimeSinceStartup;

				//protocol data
				PtcC2GReq_Charge ptc = new PtcC2GReq_Charge();

				// Only the low 8 bits survive the cast, so 258 becomes 2.
				ptc.m_btIndex = (byte)(chargetype);

				Client.Instance.Network.Send(ptc);
				m_Log.ErrorFormat("Send Charge request: cash = {0}", chargetype);
			}
		}

        /// <summary>
        /// Starts the month-card cooldown only if the pending charge was a month card, then clears
        /// the flag. When the SDK platform is IOS, it also shows a localized delay notice.
        /// </summary>
        public void OnSdkPaySuccess()
        {
            m_Log.Info("OnSdkPaySuccess");
            if (isMonthCardPaying)
            {
                m_fLastMonthCardRechargeTime = UnityEngine.Time.time;
            }
	        isMonthCardPaying = false;

            // 拉起充值未发货提示
            if (Game.Platform.Interface.Instance.GetSDKPlatform() == (int)PlatformId.IOS)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Pay_DelayOfPlatform"));
            }
        }

        public void OnSdkPayCancel()
        {
            m_Log.Info("OnSdkPayCancel");
	        isMonthCardPaying = false;
        }

        public void OnSdkPayFail()
        {
            m_Log.Info("OnSdkPayFail");
	        isMonthCardPaying = false;
        }

        public void OnSdkPayInvalidOrder()
        {
            m_Log.Info("OnSdkPayInvalidOrder");
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Payment_PayInvalidOrder"));
        }

        public void OnSdkPaySubmit()
        {
            m_Log.Info("OnSdkPaySubmit");
        }
		//腾讯支付成功回调
		//订单号 支付内容
		public void OnTencentPaySuccess(string strOrder, string strPayInfo)
		{
		    // Sends the order id and pay info to the server for confirmation. A non-numeric or
		    // out-of-range order id makes Convert.ToUInt64 throw; the exception is logged and
		    // nothing is sent.
		    m_Log.DebugFormat("OnTencentPaySuccess: strOrder {0}", strOrder);
		    try
		    {
		        var req = new client.protocol.PtcC2GReq_ConfirmCharge();
		        req.m_qwOrderID = Convert.ToUInt64(strOrder);
		        req.m_strClientSec.replace(System.Text.Encoding.UTF8.GetBytes(strPayInfo));
		        Client.Instance.Network.Send(req);
		    }
		    catch (Exception e)
		    {
		        m_Log.ErrorFormat("OnTencentPaySuccess:Invalidorder {0} {1}", strOrder, e.ToString());
		    }
		}

		//腾讯支付完成回调
		//是否成功 订单号
		public void OnTencentPayFinished(PtcG2CAck_ConfirmCharge msg)
		{
		    // Only when the SDK platform id equals PlatformId.Tencent is the text "orderId|result"
		    // passed back to the SDK; on any other platform the reply is only logged.
		    m_Log.DebugFormat("OnTencentPayFinished: {0} {1}", msg.m_btResult, msg.m_qwOrderID);
            //腾讯应用宝，服务器拉去轮询结果
            if (Game.Platform.Interface.Instance.GetSDKPlatform() == (int)PlatformId.Tencent)
            {
                m_Log.Debug("Call OnTencentPaySuccess");
                Game.Platform.Interface.Instance.OnTencentPaySuccess(msg.m_qwOrderID.ToString() + "|" + msg.m_btResult.ToString());
            }
		}
 
		#endregion

	}
}
