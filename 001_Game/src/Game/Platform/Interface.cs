/*
 * Holds the one platform object the game talks to. Create chooses it from Application.platform,
 * and Instance returns it, staying null until Create runs. The abstract base gives neutral
 * defaults (empty strings, zero, true or false, or no action) for account, payment, sharing,
 * memory, update and path queries, so a platform subclass overrides only the calls it changes.
 * GetRuntime, IsAppStoreVersion and IsTencentPlatform combine those overridable answers into
 * derived values. StandardlizePath normalises relative paths for subclasses.
 */
using Game.Logic;
using log4net;
using Mono.Xml;
using System;
using System.Security;
using UnityEngine;
namespace Game.Platform
{
	internal abstract class Interface
	{
		protected static readonly ILog m_Log = LogManager.GetLogger(typeof(Interface));
		private static Interface m_Instance;
		// SDK platform ids; names that client.protocol.EPlatformType also has take its numbers, the rest are kept distinct above them.
		public enum EPlatfoms
		{
			eplatfoms_nd91 = 101,
			eplatfoms_xiaomi = 105,
			eplatfoms_baidu = 110,
			eplatfoms_OPPO = 116,
			eplatfoms_SoGou = 119,
			eplatfoms_iqiyi = 124,
			eplatfoms_gionee = 2000,
			/// <summary>
			/// Implicitly 2001, with the next three members at 2002, 2003 and 2004; inserting a
			/// member after gionee shifts every later value.
			/// </summary>
			eplatfoms_Meizu,
			eplatfoms_yiyonghui,
			eplatfoms_muzhiwan,
			eplatfoms_lanjingling,
		}
		public bool HasAccountHome = false;
		public static Interface Instance
		{
			get
			{
				return Interface.m_Instance;
			}
		}
		/// <summary>
		/// OSX and Windows players get the Win class, iPhone the iOS class and Android the Android
		/// class. Every other platform value, such as the editor ones, falls through to the Editor
		/// class.
		/// </summary>
		public static void Create()
		{
			RuntimePlatform platform = Application.platform;
			if (platform != RuntimePlatform.OSXPlayer && platform != RuntimePlatform.WindowsPlayer)
			{
				if (platform != RuntimePlatform.IPhonePlayer)
				{
					if (platform != RuntimePlatform.Android)
					{
						Interface.m_Instance = new Game.Platform.Editor.CustomInterface();
					}
					else
					{
						Interface.m_Instance = new Game.Platform.Android.CustomInterface();
					}
				}
				else
				{
					Interface.m_Instance = new Game.Platform.iOS.CustomInterface();
				}
			}
			else
			{
				Interface.m_Instance = new Game.Platform.Win.CustomInterface();
			}
		}
		/// <summary>
		/// Logs and throws, so a platform class reached by Create needs its own Init that does not
		/// call this one.
		/// </summary>
		public virtual void Init()
		{
			Interface.m_Log.Error("This is interface Init, Should Call custom platform Init!!!");
			throw new ArgumentNullException("interface");
		}
		public virtual void Release()
		{
		}
		public virtual string GetPath(string relativePath)
		{
			return string.Empty;
		}
		public virtual string GetBundlePath(string relativePath)
		{
			return string.Empty;
		}
		public virtual string GetWritePath(string relativePath)
		{
			return string.Empty;
		}
		public virtual int GetTotalMemory()
		{
			return 0;
		}
		public virtual int GetAvailableMemory()
		{
			return 0;
		}
		public virtual bool IsMute()
		{
			return false;
		}
		/// <summary>
		/// Traced: Android gives 7 when IsHdVersion is true, else 2. iPhone gives 6 or 1 when
		/// IsCydia is true, and 8 or 3 when it is false, split by the same HD test. Any other
		/// platform gives 5. With the base defaults (IsCydia true, IsHdVersion false) an iPhone
		/// gets 1.
		/// </summary>
		public byte GetRuntime()
		{
			RuntimePlatform platform = Application.platform;
			if (platform != RuntimePlatform.Android)
			{
				if (platform == RuntimePlatform.IPhonePlayer)
				{
					if (this.IsCydia())
					{
						if (this.IsHdVersion())
						{
							return 6;
						}
						return 1;
					}
					else
					{
						if (this.IsHdVersion())
						{
							return 8;
						}
						return 3;
					}
				}
			}
			else
			{
				if (this.IsHdVersion())
				{
					return 7;
				}
				return 2;
			}
			return 5;
		}
		public bool IsAppStoreVersion()
		{
			// Asks the singleton, not this object, for IsCydia, so the answer follows whatever
			// Create installed; off iPhone the result is false without that call.
			return Application.platform == RuntimePlatform.IPhonePlayer && !Interface.m_Instance.IsCydia();
		}
		public virtual string GetExtInfo()
		{
			return string.Empty;
		}
		public virtual int GetSDKPlatform()
		{
			return 0;
		}
		public virtual bool IsTencentPlatform()
		{
			// Also routed through the singleton; with the base GetSDKPlatform of 0 this stays
			// false until a subclass returns 200 or 201.
			return Interface.m_Instance.GetSDKPlatform() == 200 || Interface.m_Instance.GetSDKPlatform() == 201;
		}
		public virtual void InitSDK()
		{
		}
		public virtual bool IsSDKFinished()
		{
			return true;
		}
		public virtual void Login()
		{
		}
		public virtual void Logout()
		{
		}
		public virtual bool CanPay()
		{
			return true;
		}
		public virtual void PayThird(string roleid, string serverid)
		{
		}
		public virtual bool IsThird()
		{
			return false;
		}
		public virtual bool CanShare()
		{
			return true;
		}
		public virtual bool HasPlatform()
		{
			return true;
		}
		public virtual void Share(string shareContent, string picPath)
		{
		}
		public virtual bool CopyToClipBoard(string str)
		{
			return true;
		}
		public virtual void Pay(string orderId, float cash, string desc)
		{
		}
		public virtual int GetChannelId()
		{
			return 0;
		}
		public virtual int GetLoginStatus()
		{
			return 0;
		}
		public virtual int GetLoginPlatform()
		{
			return 0;
		}
		public virtual long GetUserId()
		{
			return 0L;
		}
		public virtual string GetUserName()
		{
			return string.Empty;
		}
		public virtual string GetToken()
		{
			return string.Empty;
		}
		public virtual void SetToken(string token, int deadline)
		{
		}
		public virtual void SetUserInfo(string userId, string userName)
		{
		}
		public virtual void CheckGuestAccount()
		{
		}
		public virtual void ChangeAccount()
		{
		}
		public virtual void StartAccountHome()
		{
		}
		public virtual void StartForum()
		{
		}
		public virtual void ShowToolBar()
		{
		}
		public virtual void HideToolBar()
		{
		}
		/// <summary>
		/// With this base default, IsAppStoreVersion is false even on iPhone.
		/// </summary>
		public virtual bool IsCydia()
		{
			return true;
		}
		public virtual bool IsPad()
		{
			return true;
		}
		public virtual bool IsHdVersion()
		{
			return false;
		}
		public virtual void StartWebView(string strURL)
		{
		}
		public virtual void OpenUrl(string url)
		{
		}
		public virtual void SendSMS(string strNumber, string strMsg)
		{
		}
		public virtual void SendWeibo(string content)
		{
		}
		public virtual void SendWeChat(string content)
		{
		}
		public virtual void KontagentCustomEvent(string eventName, string param)
		{
		}
		public virtual bool IsUpdateState()
		{
			return false;
		}
		public virtual bool CheckVersion()
		{
			return true;
		}
		public virtual int GetProgress()
		{
			return 0;
		}
		public virtual int GetCurrentState()
		{
			return 0;
		}
		public virtual string GetMemInfo()
		{
			return "";
		}
		public virtual string GetUDID()
		{
			return "";
		}
		public virtual uint GetUpdateVersion()
		{
			return 0u;
		}
		public virtual uint GetCurrentVersion()
		{
			return 0u;
		}
		public virtual void ExitApp()
		{
		}
		/// <summary>
		/// Turns backslashes into forward slashes and lowercases everything, so "UI\Main.XML"
		/// becomes "ui/main.xml"; a null path throws.
		/// </summary>
		protected string StandardlizePath(string path)
		{
			return path.Replace("\\", "/").ToLower();
		}
		public virtual int GetDeviceType()
		{
			return 0;
		}
		public virtual void OnTencentPaySuccess(string info)
		{
		}
		public virtual void OnEnterWorld(string param)
		{
		}
		public virtual void OnExitWorld()
		{
		}
		public virtual void OnExitApp()
		{
		}
		public virtual string GetUserData()
		{
			return "";
		}
		/// <summary>
		/// A fixed string unless a subclass overrides it.
		/// </summary>
		public virtual string GetBundleVersion()
		{
			return "1.5.0";
		}
		public virtual void NotifyUserInfo(string str)
		{
		}
		/// <summary>
		/// Empty until a subclass assigns it; GetUpdateTip returns it unchanged.
		/// </summary>
		protected string updateTip = "";
		public virtual string GetUpdateTip()
		{
			return this.updateTip;
		}
		public virtual void showAnnouncementView()
		{
		}
	}
}
