/*
 * Holds one shared set of client settings and moves them between fields, an XML file and the
 * server. The private constructor sets defaults when the static instance is created. Load then
 * overlays custom phrases from the localizer and any values found in the file, and Save writes
 * every field back as one element per setting. Most setters only store their value, so callers
 * must call Save themselves; GotFare, SetCustomString and the iPhone UDID lookup save at once.
 * Some setters also call UI, sound or network objects, and the constructor and Load write some
 * fields directly, which skips those calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using UnityEngine;
using log4net;
using Game.UI;
using Localization;

namespace Game
{
	public class UserConfig
	{
		/// <summary>
		/// Saved as its integer value and cast back in Load without a range check, so a file value
		/// such as 5 yields an unnamed UIMode.
		/// </summary>
		public enum UIMode
		{
			Normal = 0,
			Simple = 1,
			Full = 2,
		}

		/// <summary>
		/// Bit values combined into TypeMask; the constructor sets both, giving 1 | 2 = 3.
		/// </summary>
		public enum ConfigFlagKind
		{
			Primary = 1,
			Secondary = 2,
		}

		private const string ConfigFilePath = "config/user/userconfig.xml";
		protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(UserConfig));
		/// <summary>
		/// Sizes customStrings; Save and Load loop over the array length, so changing this changes
		/// how many phrase entries are read and written.
		/// </summary>
		private const int CustomStringCount = 5;
		public const int MaxEffectNumLimit = 100;
		public const int MaxSlotCount = 10;
		private const int DefaultVisiblePlayerCount = 15;
		public string[] CustomStrings { get { return this.customStrings; } }
		private string[] customStrings = new string[CustomStringCount];

		/// <summary>
		/// Maps each setting key that Save writes to a case in Load's switch; it is built on the
		/// first Load and kept for later calls.
		/// </summary>
		private static Dictionary<string, int> settingIndices;

		/// <summary>
		/// The setter passes the new value to the sound manager on every assignment, including in
		/// the constructor and in Load.
		/// </summary>
		public bool NoEffect
		{
			set
			{
				this.noEffect = value;
				Catalog.SoundManager.GetInstance().A( noEffect ? Catalog.SoundManager.EffectKind.ExpressionOff : Catalog.SoundManager.EffectKind.ExpressionOn );
			}
			get { return this.noEffect; }
		}
		private bool noEffect;

		public bool MuteMusic
		{
			set { this.muteMusic = value; }
			get { return this.muteMusic; }
		}
		private bool hideHeadInfo;

		public bool MuteSound
		{
			set { this.muteSound = value; }
			get { return this.muteSound; }
		}
		private bool muteMusic;
		private bool muteSound;
		// Music and sound-effect volumes as the audio sources take them: silent while muted.
		public float Volume { get { return this.muteMusic ? 0f : 1f; } }
		public float EffectVolume { get { return this.muteSound ? 0f : 1f; } }
		public bool HideHelpInCity { get; set; }
		// Chat settings: DlgChat's marquee check box and voice auto-play, read by Chat.
		public bool HideWorldChatInMarquee { get; set; }
		public bool HideQuickChat { get; set; }
		public bool AutoPlayVoice { get; set; }
		// Information-center page: the data version last seen and which of its five entries were opened.
		public int InfoCenterVer { get; set; }
		public bool Info1Clicked { get; set; }
		public bool Info2Clicked { get; set; }
		public bool Info3Clicked { get; set; }
		public bool Info4Clicked { get; set; }
		public bool Info5Clicked { get; set; }
		// Saved and loaded under their own names, after the settings of the hidden keys.
		private static readonly string[] namedSettings = { "HideWorldChatInMarquee", "HideQuickChat", "AutoPlayVoice", "InfoCenterVer",
			"Info1Clicked", "Info2Clicked", "Info3Clicked", "Info4Clicked", "Info5Clicked" };
		private int visiblePlayerCount;
		public int VisiblePlayerCount
		{
			set { this.visiblePlayerCount = value; }
			get { return this.visiblePlayerCount; }
		}

		private bool unvisiblePlayer;
		public bool UnvisiblePlayer
		{
			set { this.unvisiblePlayer = value; }
			get { return this.unvisiblePlayer; }
		}

		/// <summary>
		/// Assigning also shows or hides the head info dialog; the constructor and Load write
		/// hideHeadInfo directly, which skips that dialog call.
		/// </summary>
		public bool HideHeadInfo
		{
			set
			{
				this.hideHeadInfo = value;
				Game.UI.DlgHeadInfo.singleton.SetVisible(!this.hideHeadInfo);
			}
			get { return this.hideHeadInfo; }
		}

		private int typeMask;
		public int TypeMask
		{
			set { typeMask = value; }
			get { return typeMask; }
		}

		private int maxEffectNum;
		public int MaxEffectNum
		{
			set { maxEffectNum = value; }
			get { return maxEffectNum; }
		}

		private UserConfig.UIMode uiType;
		/// <summary>
		/// Normal leaves the UI factory unchanged; Simple calls SetPad(true) only when IsPad() returns
		/// false, and Full calls SetPad(false) only when it returns true. Load assigns uiType directly,
		/// so a loaded mode makes none of these calls.
		/// </summary>
		public UserConfig.UIMode UIType
		{
			set
			{
				uiType = value;
				if( uiType == UserConfig.UIMode.Simple && !global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().IsPad() )
				{
					global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().SetPad(true);
				}

				if( uiType == UserConfig.UIMode.Full && global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().IsPad() )
				{
					global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().SetPad(false);
				}
			}
			get { return this.uiType; }
		}

		private uint restoreItemId;
		/// <summary>
		/// Each assignment locks DlgJoyStick2Dynamic and sends a restore request with the new id;
		/// the constructor writes the field, so no request goes out at startup. Save does not store
		/// this id, so every run starts from 24001.
		/// </summary>
		public uint RestoreItemId
		{
			set
			{
				restoreItemId = value;
				Game.UI.DlgJoyStick2Dynamic.Instance.Lock();
				this.SendRestoreItemRequest();
			}
			get { return this.restoreItemId; }
		}
		private string udid = string.Empty;

		private bool isSetChatBubble;
		public bool IsSetChatBubble
		{
			set
			{
				isSetChatBubble = value;
			}
			get
			{
				return isSetChatBubble;
			}
		}

		/// <summary>
		/// On iPhone the id is cached in udid: when it is empty or equals ResourceString8 it is
		/// fetched from GameState and saved at once. Other platforms query GameState on each read
		/// and never update udid, so Save writes whatever Load last read into it.
		/// </summary>
		public string UDID
		{
			get
			{
				if( Application.platform == RuntimePlatform.IPhonePlayer )
				{
					if( string.IsNullOrEmpty( udid ) || udid == StringTable.ResourceString8() )
					{
						udid = global::Core.GameState.r().u();
						Save();
					}

					return this.udid;
				}
				else
				{
					return global::Core.GameState.r().u();
				}
			}
		}

		private bool gotFare;
		/// <summary>
		/// Unlike most setters, this one writes the file immediately.
		/// </summary>
		public bool GotFare
		{
			set
			{
				this.gotFare = value;
				this.Save();
			}
			get
			{
				return this.gotFare;
			}
		}

		/// <summary>
		/// Created during type initialization, so the constructor and its GameState and sound
		/// manager calls run on the first use of UserConfig.
		/// </summary>
		private static readonly UserConfig instance = new UserConfig();
		public static UserConfig Instance
		{
			get { return UserConfig.instance; }
		}

		// constructor
		private UserConfig()
		{
			this.MuteMusic = false;
			this.MuteSound = false;
			this.VisiblePlayerCount = 15;
			this.UnvisiblePlayer = false;
			this.hideHeadInfo = global::Core.GameState.r().GetChannelId() == 501;
			this.restoreItemId = 24001;
			this.MaxEffectNum = 100;
			// TypeMask starts at 0, so after these two lines it is 3.
			this.TypeMask |= (int)ConfigFlagKind.Primary;
			this.TypeMask |= (int)ConfigFlagKind.Secondary;
			this.NoEffect = false;
		}

		// write file
		public void Save()
		{
			// Always writes to the ResourceLoader.B path; Load also falls back to the
			// ResourceLoader.A path when this one is missing.
			string text = Flags.ResourceLoader.GetPersistentPath( StringTable.GetString1026() );
			string directoryName = Path.GetDirectoryName( text );
			if( !Directory.Exists( directoryName ) )
			{
				Directory.CreateDirectory( directoryName );
			}

			// XmlWriter.Create replaces any existing file, so a setting not written here is gone
			// on the next Load.
			using( XmlWriter xmlWriter = XmlWriter.Create( text ) )
			{
				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement( StringTable.ResourceString62() );

				// Each setting is one element with the same tag and two attributes, a key from the
				// GetString1027–1038 set and its value; the keys must match the settingIndices
				// table in Load.
				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1027() );
				// Flags go out as 1 or 0 and are read back with Convert.ToInt32; for example,
				// MuteMusic true writes "1", and Load turns 1 back into true.
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.MuteMusic ? 1.ToString() : 0.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1028() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.MuteSound ? 1.ToString() : 0.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1029() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.VisiblePlayerCount.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1030() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.UnvisiblePlayer ? 1.ToString() : 0.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1031() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.HideHeadInfo ? 1.ToString() : 0.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1032() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.TypeMask.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1033() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.MaxEffectNum.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1034() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), ((int)this.UIType).ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1035() );
				// This entry, NoEffect and gotFare are written with bool.ToString as True or False
				// and read with Convert.ToBoolean, so each format must stay paired with its Load
				// case.
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.IsSetChatBubble.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1036() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.NoEffect.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1037() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.udid.ToString() );
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement( StringTable.CachedText608() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1038() );
				xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.gotFare.ToString() );
				xmlWriter.WriteEndElement();

				foreach( string name in namedSettings )
				{
					xmlWriter.WriteStartElement( StringTable.CachedText608() );
					xmlWriter.WriteAttributeString( StringTable.ResourceString287(), name );
					xmlWriter.WriteAttributeString( StringTable.ResourceString63(), typeof( UserConfig ).GetProperty( name ).GetValue( this, null ).ToString() );
					xmlWriter.WriteEndElement();
				}

				// Phrase keys are the GetString1041 prefix and their index, which Load parses back.
				for( int i = 0; i < this.customStrings.Length; ++i )
				{
					xmlWriter.WriteStartElement( StringTable.CachedText608() );
					xmlWriter.WriteAttributeString( StringTable.ResourceString287(), StringTable.GetString1041() + i );
					xmlWriter.WriteAttributeString( StringTable.ResourceString63(), this.customStrings[ i ] );
					xmlWriter.WriteEndElement();
				}

				xmlWriter.WriteEndElement();
				xmlWriter.Flush();
				xmlWriter.Close();
			}
		}
		public void SaveUserConfig() { this.Save(); }
		public void LoadUserConfig() { this.Load(); }

		public void Load()
		{
			// Fills every phrase from the localizer first, so entries missing from the file keep
			// the localized default.
			for( int i = 0; i < this.customStrings.Length; ++i )
			{
				this.customStrings[ i ] = App.Configuration.TextLocalizer.GetInstance().GetText( string.Format( StringTable.GetString1040(), i ) );
			}

			// Tries the ResourceLoader.B path and then the ResourceLoader.A path; if neither
			// exists, the method returns with constructor defaults and the localized phrases.
			string text = Flags.ResourceLoader.GetPersistentPath( StringTable.GetString1026() );
			if( !File.Exists( text ) )
			{
				text = Flags.ResourceLoader.GetPath( StringTable.GetString1026() );
				if( !File.Exists( text ) )
				{
					return;
				}
			}

			using( XmlReader xmlReader = XmlReader.Create( text ) )
			{
				while( xmlReader.Read() )
				{
					// Only elements with the setting tag are read; other nodes, including the root
					// element, are passed over.
					if( xmlReader.Name == StringTable.CachedText608() && xmlReader.NodeType == XmlNodeType.Element )
					{
						string attribute = xmlReader.GetAttribute( StringTable.ResourceString287() );
						string attribute2 = xmlReader.GetAttribute( StringTable.ResourceString63() );

						if( attribute.IndexOf( StringTable.GetString1041() ) == 0 )
						{
							// Convert.ToInt32 throws on a non-numeric suffix, and the exception
							// ends the load with earlier values already applied.
							int num = Convert.ToInt32( attribute.Substring( StringTable.GetString1041().Length ) );
							// Out-of-range indices are ignored, and a value equal to
							// ResourceString8 leaves the localized phrase in place.
							if( num >= 0 && num < this.customStrings.Length && attribute2 != StringTable.ResourceString8() )
							{
								this.customStrings[ num ] = attribute2;
							}
						}
						else
						{
							string a;
							if( ( a = attribute ) != null )
							{
								if( settingIndices == null )
								{
									Dictionary<string, int> dictionary = new Dictionary<string, int>( 12 );
									dictionary.Add( StringTable.GetString1027(), 0 );
									dictionary.Add( StringTable.GetString1028(), 1 );
									dictionary.Add( StringTable.GetString1029(), 2 );
									dictionary.Add( StringTable.GetString1030(), 3 );
									dictionary.Add( StringTable.GetString1031(), 4 );
									dictionary.Add( StringTable.GetString1032(), 5 );
									dictionary.Add( StringTable.GetString1033(), 6 );
									dictionary.Add( StringTable.GetString1034(), 7 );
									dictionary.Add( StringTable.GetString1035(), 8 );
									dictionary.Add( StringTable.GetString1036(), 9 );
									dictionary.Add( StringTable.GetString1037(), 10 );
									dictionary.Add( StringTable.GetString1038(), 11 );
									settingIndices = dictionary;
								}
								int num2;
								// Unknown keys fall through with no change, so extra elements in
								// the file are ignored.
								if( settingIndices.TryGetValue( a, out num2 ) )
								{
									switch( num2 )
									{
									case 0:
										// Any nonzero number reads as true; for example, "2" mutes
										// music.
										this.MuteMusic = ( ( Convert.ToInt32( attribute2 ) == 0 ) ? 0 : 1 ) != 0;
										break;
									case 1:
										this.MuteSound = ( ( Convert.ToInt32( attribute2 ) == 0 ) ? 0 : 1 ) != 0;
										break;
									case 2:
										this.VisiblePlayerCount = Convert.ToInt32( attribute2 );
										break;
									case 3:
										this.UnvisiblePlayer = ( ( Convert.ToInt32( attribute2 ) == 0 ) ? 0 : 1 ) != 0;
										break;
									case 4:
										// Parsed as unsigned and written to the field, which skips
										// the dialog update; a negative value makes
										// Convert.ToUInt32 throw.
										this.hideHeadInfo = ( ( Convert.ToUInt32( attribute2 ) == 0u ) ? 0 : 1 ) != 0;
										break;
									case 5:
										this.TypeMask = Convert.ToInt32( attribute2 );
										break;
									case 6:
										this.MaxEffectNum = Convert.ToInt32( attribute2 );
										break;
									case 7:
										this.uiType = (UserConfig.UIMode)Convert.ToInt32( attribute2 );
										break;
									case 8:
										this.IsSetChatBubble = Convert.ToBoolean( attribute2 );
										break;
									case 9:
										// Goes through the property, so the sound manager call
										// runs here as well.
										this.NoEffect = Convert.ToBoolean( attribute2 );
										break;
									case 10:
										this.udid = attribute2;
										break;
									case 11:
										this.gotFare = Convert.ToBoolean( attribute2 );
										break;
									}
								}
								else if( Array.IndexOf( namedSettings, a ) >= 0 )
								{
									System.Reflection.PropertyInfo property = typeof( UserConfig ).GetProperty( a );
									property.SetValue( this, Convert.ChangeType( attribute2, property.PropertyType ), null );
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Puts the current RestoreItemId into the itemId field of a new Payloads.RestoreItemRequest and sends it
		/// through the network manager; the RestoreItemId setter calls this after each change.
		/// </summary>
		public void SendRestoreItemRequest()
		{
			Payloads.RestoreItemRequest request = new Payloads.RestoreItemRequest();
			request.itemId = this.RestoreItemId;

			Flags.NetworkManager.GetInstance().GetConnection().SendMessage(request);
		}

		/// <summary>
		/// Null input is ignored. The item is read into a Payloads.RestoreItemReply, and a nonzero itemId replaces
		/// RestoreItemId through its setter, which locks the joystick dialog and sends a new
		/// request; a zero itemId keeps the current id.
		/// </summary>
		public void ApplyRestoreItemReply( Flags.EquipSoulData v )
		{
			if( v == null )
			{
				return;
			}

			Payloads.RestoreItemReply reply = new Payloads.RestoreItemReply();
			reply.ReadFields(v);
			if( reply.itemId != 0u )
			{
				this.RestoreItemId = reply.itemId;
			}
		}
		/// <summary>
		/// Out-of-range indices are ignored without error; a valid one is stored and written to the
		/// file at once.
		/// </summary>
		public void SetCustomString( int i, string v )
		{
			if( i < 0 || i >= this.customStrings.Length )
			{
				return;
			}

			this.customStrings[ i ] = v;
			this.Save();
		}

		/// <summary>
		/// Restores the six fields that IsDefaultSettings checks, using the setters so head info
		/// and sound react; nothing is written to the file here. The effect dialog is refreshed
		/// only when it is visible.
		/// </summary>
		public void ResetToDefaults()
		{
			this.HideHeadInfo = false;
			this.VisiblePlayerCount = 15;
			this.UnvisiblePlayer = false;
			this.NoEffect = false;
			this.MuteMusic = false;
			this.MuteSound = false;

			if( Game.UI.DlgSystemEffect.singleton.IsVisible() )
			{
				Game.UI.DlgSystemEffect.singleton.Refresh();
			}
		}
		/// <summary>
		/// True only when all six fields match what ResetToDefaults sets, including 15 visible
		/// players.
		/// </summary>
		public bool IsDefaultSettings()
		{
			if( ( false == this.HideHeadInfo )
				&& ( false == this.UnvisiblePlayer )
				&& ( false == this.NoEffect )
				&& ( 15 == this.VisiblePlayerCount )
				&& ( false == this.MuteMusic )
				&& ( false == this.MuteSound ) )
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// Leaves VisiblePlayerCount unchanged, and IsMinimalSettings does not check it, so any
		/// count passes as minimal.
		/// </summary>
		public void ApplyMinimalSettings()
		{
			this.HideHeadInfo = true;
			this.UnvisiblePlayer = true;
			this.NoEffect = true;
			this.MuteMusic = true;
			this.MuteSound = true;

			if( Game.UI.DlgSystemEffect.singleton.IsVisible() )
			{
				Game.UI.DlgSystemEffect.singleton.Refresh();
			}
		}
		public bool IsMinimalSettings()
		{
			if( ( true == this.HideHeadInfo )
				&& ( true == this.UnvisiblePlayer )
				&& ( true == this.NoEffect )
				&& ( true == this.MuteMusic )
				&& ( true == this.MuteSound ) )
			{
				return true;
			}

			return false;
		}
	};
}
