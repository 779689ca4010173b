/*
 * Android implementation of the platform Interface; most methods forward to a Java method of
 * matching name on Unity's current activity through one AndroidJavaObject. Init has to run before
 * anything else, because it fetches that activity and then resolves the external data directory
 * that GetPath, GetBundlePath and GetWritePath build on. InitSDK later caches the SDK platform id
 * and the HD flag, after which IsHdVersion no longer calls into Java.
 */
using UnityEngine;
using System;
using System.IO;
using Game.UI;
using Game.Common;
using client.protocol;
using Game.Logic;


namespace Game.Platform.Android
{
	class CustomInterface : Interface
	{
		/// <summary>
		/// Unity's current activity; it stays null until InitPlugin runs, so every forwarding call
		/// depends on Init.
		/// </summary>
		private AndroidJavaObject ajo;
		private string m_strExtDir = string.Empty;
		/// <summary>
		/// Set by InitSDK; until then, IsHdVersion asks Java on every call.
		/// </summary>
		bool m_PlatformInited = false;
		int m_PlatformId = 0;
		bool m_IsHdVersion = false;
		
		override public bool IsThird()
		{
			// Only platform 128 forwards these two calls; on any other platform IsThird returns
			// false and PayThird does nothing. GetSDKPlatform asks Java each time rather than
			// using m_PlatformId.
			if(Instance.GetSDKPlatform() == 128)
				return ajo.Call<bool>("IsThird");
			
			return false;
		}
		override public void PayThird(string roleId, string serverId)
		{
			if(Instance.GetSDKPlatform() == 128)
				ajo.Call("payThird", new string[]{ roleId, serverId });
		}
		override public void Share(string shareContent, string picPath)
		{
			ajo.Call("share", shareContent, picPath);
		}
		override public bool CopyToClipBoard(string str)
		{
			return ajo.Call<bool>("copyToClipBoard", str);
		}
		override public string GetUpdateTip()
		{
			return ajo.Call<string>("getUpdateTip");
		}
		override public void Init()
		{
			m_Log.Info("Init Platform Android");
			InitPlugin();
			InitDirectory();
		}

		override public void Release()
		{
			m_Log.Debug("Release");
			ajo.Call("Release");
		}
		
		override public uint GetUpdateVersion()
		{
			return (uint)ajo.Call<int>("getUpdateVersion");
		}
	
		override public uint GetCurrentVersion()
		{
			return (uint)ajo.Call<int>("getCurrentVersion");
		}
		
		override public string GetPath(string relativePath)
		{
			// Builds a plain path under the Data folder of m_SghxDir; GetWritePath builds the same
			// path.
			string absolutePath = string.Format("{0}/Data/{1}", m_SghxDir, StandardlizePath(relativePath));
			return absolutePath;
		}
		//加载assetbundle专用
		override public string GetBundlePath(string relativePath)
		{
			string absolutePath = string.Format("{0}/Data/{1}", m_SghxDir, StandardlizePath(relativePath));
			if(File.Exists(absolutePath))
			{
				absolutePath = string.Format("file://{0}/Data/{1}", m_SghxDir, StandardlizePath(relativePath));
			}
			else
			{
				absolutePath = string.Format("jar:file://{0}!/assets/{1}", Application.dataPath, StandardlizePath(relativePath));
			}
			return absolutePath;
		}

		override public string GetWritePath(string relativePath)
		{
			string absolutePath = string.Format("{0}/Data/{1}", m_SghxDir, StandardlizePath(relativePath));
			return absolutePath;
		}

		override public int GetSDKPlatform()
		{
			return ajo.Call<int>("getSDKPlatform");
		}

		override public void InitSDK()
		{
			ajo.Call("initSDK");
			// IsHdVersion is called before m_PlatformInited is set, so it still queries Java, and
			// its answer becomes the cached value.
			m_PlatformId	= GetSDKPlatform();
			m_IsHdVersion	= IsHdVersion();
			m_PlatformInited = true;
		}
		
		override public void OnEnterWorld(string param)
		{
			ajo.Call("OnEnterWorld", param);
		}

		override public void OnExitWorld()
		{
			ajo.Call("OnExitWorld");
		}
		
		override public void OnTencentPaySuccess(string param)
		{
			ajo.Call("onTencentPaySuccess", param);
		}
		
		override public bool IsSDKFinished()
		{
			return ajo.Call<bool>("isSDKFinished");
		}
		
		override public void Login()
		{
			ajo.Call("login");
		}
		
		override public void Logout()
		{
			ajo.Call("logout");
		}
		
		override public bool CanPay()
		{
			return true;
		}
		
		override public bool HasPlatform()
		{
			return ajo.Call<bool>("hasPlatform");
		}
		
		override public void Pay(string orderId, float cash, string desc)
		{
			// The amount is passed to Java as the text from float.ToString.
			ajo.Call("pay", new string[]{orderId, cash.ToString(), desc});
		}
		
		override public int GetLoginPlatform()
		{
			return ajo.Call<int>("getLoginPlatform");
		}
		
		override public int GetLoginStatus()
		{
			return ajo.Call<int>("getLoginStatus");
		}
		
		override public long GetUserId()
		{
			return ajo.Call<long>("getUserId");
		}
			
		override public string GetUserName()
		{
			return ajo.Call<string>("getUserName");
		}

		override public string GetExtInfo()
		{
			return ajo.Call<string>("getExtInfo");
		}

		override public string GetUserData()
		{
			return ajo.Call<string>("GetUserData");
		}
		
		override public string GetToken()
		{
			return ajo.Call<string>("getToken");
		}
		
		override public void NotifyUserInfo(string str)
		{
			ajo.Call("notifyUserInfo", str);
		}
		
		override public void SetToken(string token, int deadline)
		{
			ajo.Call("setToken", new string[]{ token, deadline.ToString()});
		}
		
		override public void SetUserInfo(string userId, string userName)
		{
			ajo.Call("setUserInfo", new string[]{ userId, userName});
		}
		
		override public void CheckGuestAccount()
		{
			ajo.Call("checkGuestAccount");
		}

		override public void ChangeAccount()
		{
			ajo.Call("changeAccount");
		}
		override public void StartAccountHome()
		{
			ajo.Call("startAccountHome");
		}
		override public void StartForum()
		{
			ajo.Call("startForum");
		}
		override public void ShowToolBar()
		{
			ajo.Call("showToolBar");
		}
		
		override public void HideToolBar()
		{
			ajo.Call("hideToolBar");
		}
		
		override public bool IsCydia()
		{
			return true;
		}

		override public bool IsPad()
		{
			return false;
		}
		
		override public bool IsHdVersion()
		{
			if(m_PlatformInited)
			{
				return m_IsHdVersion;
			}
			return ajo.Call<bool>("isHdVersion");
		}
		
		override public void StartWebView(string url)
		{
			ajo.Call("startWebView", url);
		}
		override public void OpenUrl(string url)
		{
			ajo.Call("openUrl", url);
		}
		override public void SendSMS(string strNumber, string strMsg)
		{
			ajo.Call("sendSMS", new string[]{strNumber, strMsg});
		}
		override public void SendWeibo(string content)
		{
			
			ajo.Call("sendWeibo", content);
		}
		
		override public void SendWeChat(string content)
		{
			ajo.Call("sendWeChat", content);
		}
		
		override public bool IsUpdateState()
		{
			return ajo.Call<bool>("isUpdateState");
		}
		
		override public bool CheckVersion()
		{
			return ajo.Call<bool>("checkVersion");
		}
		
		override public int GetProgress()
		{
			return ajo.Call<int>("getProgress");
		}

		override public int GetCurrentState()
		{
			return ajo.Call<int>("getCurrentState");
		}

		private string GetExternalStorageDirectory()
		{
			return ajo.Call<string>("getExternalStorageDirectory");
		}

		override public string GetMemInfo()
		{
			return ajo.Call<string>("getMemInfo");
		}
		override public void OnExitApp()
		{
			ajo.Call("onExitApp");
		}
		override public void showAnnouncementView()
		{
			ajo.Call("showAnnouncementView");
		}

		private void InitPlugin()
		{
			m_Log.Info("Init Android Plugin");

			// Attaches the calling thread to the JVM before any Java object is created.
			AndroidJNI.AttachCurrentThread();
			AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			ajo = cls.GetStatic<AndroidJavaObject>("currentActivity");
		}
		
		private void InitDirectory()
		{
			Interface.m_Log.InfoFormat("Android Default Path {0}", ResourceManager.GetPath(" "));
			
			bool bHd = false;
			
			// Any exception from the plugin is logged and swallowed, which leaves m_strExtDir
			// empty and bHd false, so the default directory stays in use.
			try
			{
				m_strExtDir = GetExternalStorageDirectory();
				Interface.m_Log.InfoFormat("Android ExternalStorageDirectory = {0}", m_strExtDir);
				
				bHd = IsHdVersion();
			}
			catch(Exception e)
			{
				string strLog = string.Format("Android Plugin Init Exception: {0}", e.ToString());
				Game.Common.MyDebuger.LogError(strLog);
				Interface.m_Log.Error(strLog);
			}
			
			// When a storage directory is found, the data folder moves under it, into the HD
			// subfolder or the standard one.
			if(string.Empty != m_strExtDir)
			{
				// 扩展包目录
				if(bHd)
				{
					m_SghxDir = string.Format("{0}/ProjectAHD", m_strExtDir);
				}
				else
				{
					m_SghxDir = string.Format("{0}/ProjectA", m_strExtDir);
				}
			}

			Interface.m_Log.InfoFormat("Android Inited Path {0}", ResourceManager.GetPath(" "));
		}

        /// <summary>
        /// Static, so the directory chosen by one instance is seen by all; it keeps this default
        /// when no external storage path is found.
        /// </summary>
        static private string m_SghxDir = "/sdcard/ProjectA";
	}
}
