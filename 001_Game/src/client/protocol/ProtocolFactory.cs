/*
 * Defines message classes for a tagged binary protocol between the game client and a server, each
 * tied to a fixed numeric identifier through the Protocol base constructor. marshal writes every
 * field as a pair of field number and wire type, followed by the value, in ascending field-number
 * order. unmarshal reads such pairs until exactly uSize bytes past its starting position are
 * consumed. It decodes known field numbers into the public fields and skips unknown ones by their
 * wire type, so fields may arrive in any order and extra fields are tolerated. Classes named G2C
 * hand themselves to a game singleton in Proccess after decoding, while the C2G ones leave
 * Proccess empty.
 */
using System;
namespace client.protocol
{
	/// <summary>
	/// Message 1204 carrying an ectype ID, a city ID and a two-float position. Proccess passes the
	/// whole decoded message to the single-ectype logic singleton.
	/// </summary>
	public class PtcG2CRes_EndSingleEctype : Protocol
	{
		public uint m_dwCityID;

		public float m_fPosX;

		public float m_fPosY;

		/// <summary>
		/// 65535 is what remains when field 1 is absent from the payload, because unmarshal only
		/// overwrites fields whose number it actually sees.
		/// </summary>
		public ushort m_wEctypeID = 65535;

		/// <summary>
		/// The identifier given to the base constructor ties this class to message 1204, so it has
		/// to agree with the numbering used by the other side.
		/// </summary>
		public PtcG2CRes_EndSingleEctype() : base(1204u)
		{
		}

		/// <summary>
		/// Returns a new instance holding only field initializers; the values set on this object
		/// are not carried over.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcG2CRes_EndSingleEctype();
		}

		/// <summary>
		/// Writes field 1 as type 1, two bytes, matching a ushort. Fields 2 to 4 are written as
		/// type 2, four bytes, used for both the uint and the two floats. These types must agree
		/// with the skip widths in unmarshal, or a reader that lacks a field would skip the wrong
		/// number of bytes.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)1);
			os.marshal(this.m_wEctypeID);
			os.pushdatatype(2u, (Marshal.DataType)2);
			os.marshal(this.m_dwCityID);
			os.pushdatatype(3u, (Marshal.DataType)2);
			os.marshal(this.m_fPosX);
			os.pushdatatype(4u, (Marshal.DataType)2);
			os.marshal(this.m_fPosY);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// Starting position; every size check below measures bytes consumed relative to it, so
			// the stream may already hold earlier data.
			int num = os.position();
			// Loops while fewer than uSize bytes have been consumed. Example: start 100 and uSize
			// 14 keep reading until position reaches 114. A uSize above int.MaxValue turns
			// negative in the cast, so the loop never runs and the length check then throws.
			while (os.position() - num < (int)uSize)
			{
				// These starting values only matter if popdatatype leaves its outputs unchanged.
				// Field number uint.MaxValue matches no case, and type 255 falls through to the
				// length-prefixed skip.
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				// Known fields are chosen by field number alone. The wire type read with them is
				// not checked, so a field 1 sent with another type is still read as a ushort.
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						if (b2 != 3)
						{
							if (b2 != 4)
							{
								// Unknown field: skip its value by wire type. Types 0 to 3 are
								// fixed widths of 1, 2, 4 and 8 bytes. Types 4 to 6 are compact
								// integers whose length is found only by decoding and discarding
								// them.
								switch (b)
								{
								case 0:
									os.pop_data(1u);
									continue;
								case 1:
									os.pop_data(2u);
									continue;
								case 2:
									os.pop_data(4u);
									continue;
								case 3:
									os.pop_data(8u);
									continue;
								case 4:
									os.uncompact_sint32();
									continue;
								case 5:
									os.uncompact_uint32();
									continue;
								case 6:
									os.uncompact_sint64();
									continue;
								}
								// Any other type, such as 7 used below for Octets and item data,
								// is treated as a ushort length followed by that many bytes.
								ushort len = os.unmarshal_ushort();
								os.pop_data(len);
							}
							else
							{
								this.m_fPosY = os.unmarshal_float();
							}
						}
						else
						{
							this.m_fPosX = os.unmarshal_float();
						}
					}
					else
					{
						// Field 2 is the city ID even though it is declared first in the class;
						// the field number, not declaration order, decides where a value goes.
						this.m_dwCityID = os.unmarshal_uint();
					}
				}
				else
				{
					this.m_wEctypeID = os.unmarshal_ushort();
				}
			}
			// A field that ran past the declared size leaves a mismatch, for example ending at 116
			// when 114 was expected. The message is then rejected with an exception rather than
			// returned half-read.
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.SingleEctype.Instance.OnMsgSingleEctypeEnd(this);
		}
	}
	/// <summary>
	/// Notification 90119 with one uint naming the unlocked pet relation. Proccess forwards it to
	/// the pet logic singleton.
	/// </summary>
	public class PtcG2CNty_NewPetRelation : Protocol
	{
		public uint m_dwUnlockPetRelation;

		public PtcG2CNty_NewPetRelation() : base(90119u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CNty_NewPetRelation();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The single field is written as type 2, the four-byte width that the skip table uses
			// for that type.
			os.pushdatatype(1u, (Marshal.DataType)2);
			os.marshal(this.m_dwUnlockPetRelation);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				// Only field number 1 is recognised. Every other number goes to the type-based
				// skip, so extra fields from the sender are ignored rather than rejected.
				if (num2 == 1u)
				{
					this.m_dwUnlockPetRelation = os.unmarshal_uint();
				}
				else
				{
					switch (b)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					// Type values outside 0 to 6 land here, because each handled case continues
					// the loop before reaching this read.
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.RolePetNew.Instance.OnMsgServerNtfPetRelation(this);
		}
	}
	/// <summary>
	/// Notification 3001 describing a map change: template ID, an ID, position, direction, a random
	/// seed, a magic value and a flag. Its Proccess makes two handler calls in a fixed order.
	/// </summary>
	public class PtcG2CNtf_ChangeMap : Protocol
	{
		/// <summary>
		/// 65535 for the template and 1 for the direction are the values kept when the payload
		/// omits fields 1 or 5.
		/// </summary>
		public ushort m_wTemplateID = 65535;

		public uint m_dwID;

		public float m_fPosX;

		public float m_fPosY;

		public byte m_btDir = 1;

		public uint m_dwRandomSeed;

		public ushort m_wMagicValue;

		public bool m_bIsDevil;

		public PtcG2CNtf_ChangeMap() : base(3001u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CNtf_ChangeMap();
		}

		/// <summary>
		/// Eight fields are written in field-number order. The byte and the bool use type 0, the
		/// ushorts type 1, and the uint and float fields type 2.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)1);
			os.marshal(this.m_wTemplateID);
			os.pushdatatype(2u, (Marshal.DataType)2);
			os.marshal(this.m_dwID);
			os.pushdatatype(3u, (Marshal.DataType)2);
			os.marshal(this.m_fPosX);
			os.pushdatatype(4u, (Marshal.DataType)2);
			os.marshal(this.m_fPosY);
			os.pushdatatype(5u, (Marshal.DataType)0);
			os.marshal(this.m_btDir);
			os.pushdatatype(6u, (Marshal.DataType)2);
			os.marshal(this.m_dwRandomSeed);
			os.pushdatatype(7u, (Marshal.DataType)1);
			os.marshal(this.m_wMagicValue);
			os.pushdatatype(8u, (Marshal.DataType)0);
			os.marshal(this.m_bIsDevil);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				// A switch over the field number takes the place of the nested ifs used elsewhere;
				// the decoding rule is the same. Inside the default branch, both continue and
				// break lead to the next pass of the loop.
				switch (b2)
				{
				case 1:
					this.m_wTemplateID = os.unmarshal_ushort();
					break;
				case 2:
					this.m_dwID = os.unmarshal_uint();
					break;
				case 3:
					this.m_fPosX = os.unmarshal_float();
					break;
				case 4:
					this.m_fPosY = os.unmarshal_float();
					break;
				case 5:
					this.m_btDir = os.unmarshal_byte();
					break;
				case 6:
					this.m_dwRandomSeed = os.unmarshal_uint();
					break;
				case 7:
					this.m_wMagicValue = os.unmarshal_ushort();
					break;
				case 8:
					// The bool is read with its own reader, matching the one-byte type 0 that
					// marshal writes for it.
					this.m_bIsDevil = os.unmarshal_bool();
					break;
				default:
					switch (b)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
					break;
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			// The main-city reset runs before the change-map handler, and both receive this same
			// message. Swapping the two calls changes which state the handler sees.
			Game.MsgHandler.Instance.ResetMainCityLogic(this);
			Game.MsgHandler.Instance.OnMsgServerChangeMap(this);
		}
	}
	/// <summary>
	/// Notification 6355 granting a title, made of a byte title ID and a uint end time, forwarded
	/// to the role-title singleton.
	/// </summary>
	public class PtcG2CNtf_AddTitle : Protocol
	{
		public byte m_btTitleID;

		public uint m_dwEndTime;

		public PtcG2CNtf_AddTitle() : base(6355u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CNtf_AddTitle();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)0);
			os.marshal(this.m_btTitleID);
			os.pushdatatype(2u, (Marshal.DataType)2);
			os.marshal(this.m_dwEndTime);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				// If a field number repeats in one payload, each occurrence assigns again, so the
				// last value read wins.
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						switch (b)
						{
						case 0:
							os.pop_data(1u);
							continue;
						case 1:
							os.pop_data(2u);
							continue;
						case 2:
							os.pop_data(4u);
							continue;
						case 3:
							os.pop_data(8u);
							continue;
						case 4:
							os.uncompact_sint32();
							continue;
						case 5:
							os.uncompact_uint32();
							continue;
						case 6:
							os.uncompact_sint64();
							continue;
						}
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					else
					{
						this.m_dwEndTime = os.unmarshal_uint();
					}
				}
				else
				{
					this.m_btTitleID = os.unmarshal_byte();
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.RoleTitle.Instance.OnMsgServerResForAddTitle(this);
		}
	}
	/// <summary>
	/// Notification 90100 carrying an access token as Octets plus a uint deadline, handed to the
	/// login singleton.
	/// </summary>
	public class PtcG2CNtf_360AckAcessToken : Protocol
	{
		/// <summary>
		/// Created up front so unmarshal can decode into this existing object rather than assigning
		/// a new one.
		/// </summary>
		public Octets m_strAccessToken = new Octets();

		public uint m_dwDeadlineTime;

		public PtcG2CNtf_360AckAcessToken() : base(90100u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CNtf_360AckAcessToken();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The token is written with type 7. A reader that does not know field 1 skips it
			// through the length-prefixed default branch.
			os.pushdatatype(1u, (Marshal.DataType)7);
			os.marshal(this.m_strAccessToken);
			os.pushdatatype(2u, (Marshal.DataType)2);
			os.marshal(this.m_dwDeadlineTime);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						switch (b)
						{
						case 0:
							os.pop_data(1u);
							continue;
						case 1:
							os.pop_data(2u);
							continue;
						case 2:
							os.pop_data(4u);
							continue;
						case 3:
							os.pop_data(8u);
							continue;
						case 4:
							os.uncompact_sint32();
							continue;
						case 5:
							os.uncompact_uint32();
							continue;
						case 6:
							os.uncompact_sint64();
							continue;
						}
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					else
					{
						this.m_dwDeadlineTime = os.unmarshal_uint();
					}
				}
				else
				{
					// Decodes into the existing Octets object passed by reference; the field
					// itself is not reassigned.
					os.unmarshal(this.m_strAccessToken);
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.Login.Instance.OnMsgServerAccessToken(this);
		}
	}
	/// <summary>
	/// Request 1182 sent with one byte type. Proccess does nothing for this message.
	/// </summary>
	public class PtcC2GReq_RushTower : Protocol
	{
		public byte m_btType;

		public PtcC2GReq_RushTower() : base(1182u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_RushTower();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Field 1 is written as type 0, the one-byte width.
			os.pushdatatype(1u, (Marshal.DataType)0);
			os.marshal(this.m_btType);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				if (num2 == 1u)
				{
					this.m_btType = os.unmarshal_byte();
				}
				else
				{
					switch (b)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Request 1048 with a single uint pet ID, written as field 1 with the four-byte type 2.
	/// </summary>
	public class PtcC2GReq_PetFight : Protocol
	{
		public uint m_dwPetID;

		public PtcC2GReq_PetFight() : base(1048u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_PetFight();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)2);
			os.marshal(this.m_dwPetID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				// Decoding follows the same tolerant rule here: field 1 is read and all other
				// numbers are skipped.
				if (num2 == 1u)
				{
					this.m_dwPetID = os.unmarshal_uint();
				}
				else
				{
					switch (b)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Request 90130 carrying one byte boss index as field 1.
	/// </summary>
	public class PtcC2GReq_NewPetRaidHunt : Protocol
	{
		public byte m_btBossIndex;

		public PtcC2GReq_NewPetRaidHunt() : base(90130u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_NewPetRaidHunt();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)0);
			os.marshal(this.m_btBossIndex);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				if (num2 == 1u)
				{
					this.m_btBossIndex = os.unmarshal_byte();
				}
				else
				{
					switch (b)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Request 3192 with notice content as Octets and a flag.
	/// </summary>
	public class PtcC2GReq_GuildChangeNotice : Protocol
	{
		public Octets m_strcontent = new Octets();

		/// <summary>
		/// The flag starts true, so a payload without field 2 decodes with it still true.
		/// </summary>
		public bool m_bIsNew = true;

		public PtcC2GReq_GuildChangeNotice() : base(3192u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildChangeNotice();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The content goes first as type 7, then the flag as the one-byte type 0.
			os.pushdatatype(1u, (Marshal.DataType)7);
			os.marshal(this.m_strcontent);
			os.pushdatatype(2u, (Marshal.DataType)0);
			os.marshal(this.m_bIsNew);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						switch (b)
						{
						case 0:
							os.pop_data(1u);
							continue;
						case 1:
							os.pop_data(2u);
							continue;
						case 2:
							os.pop_data(4u);
							continue;
						case 3:
							os.pop_data(8u);
							continue;
						case 4:
							os.uncompact_sint32();
							continue;
						case 5:
							os.uncompact_uint32();
							continue;
						case 6:
							os.uncompact_sint64();
							continue;
						}
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					else
					{
						this.m_bIsNew = os.unmarshal_bool();
					}
				}
				else
				{
					os.unmarshal(this.m_strcontent);
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Request 90109 with no fields: marshal writes nothing, and unmarshal only skips whatever
	/// fields arrive.
	/// </summary>
	public class PtcC2GReq_NewPetList : Protocol
	{
		public override void Proccess()
		{
		}

		public PtcC2GReq_NewPetList() : base(90109u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_NewPetList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				// With no known fields, the switch works directly on the wire type and ignores the
				// field number. With uSize 0 the loop is skipped and the size check passes.
				switch (b)
				{
				case 0:
					os.pop_data(1u);
					break;
				case 1:
					os.pop_data(2u);
					break;
				case 2:
					os.pop_data(4u);
					break;
				case 3:
					os.pop_data(8u);
					break;
				case 4:
					os.uncompact_sint32();
					break;
				case 5:
					os.uncompact_uint32();
					break;
				case 6:
					os.uncompact_sint64();
					break;
				default:
				{
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
					break;
				}
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
	/// <summary>
	/// Response 90270 with a result code, an in-bag flag and the recast item, passed to the
	/// holy-equip singleton.
	/// </summary>
	public class PtcG2CRes_SureRecastHolyEquip : Protocol
	{
		public EMsgResult m_nResult;

		public bool m_bInBag;

		/// <summary>
		/// Allocated ahead of time so that field 3 can be decoded into it in place.
		/// </summary>
		public CItemData m_oHolyEquip = new CItemData();

		public PtcG2CRes_SureRecastHolyEquip() : base(90270u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_SureRecastHolyEquip();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The result enum is sent as a compact signed integer, type 4, rather than a fixed
			// width. A reader skipping it decodes and discards that integer.
			os.pushdatatype(1u, (Marshal.DataType)4);
			int value = (int)this.m_nResult;
			os.compact_sint32(value);
			os.pushdatatype(2u, (Marshal.DataType)0);
			os.marshal(this.m_bInBag);
			os.pushdatatype(3u, (Marshal.DataType)7);
			// The item is written with type 7; its byte layout comes from the stream's marshal
			// overload for CItemData.
			os.marshal(this.m_oHolyEquip);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						if (b2 != 3)
						{
							switch (b)
							{
							case 0:
								os.pop_data(1u);
								continue;
							case 1:
								os.pop_data(2u);
								continue;
							case 2:
								os.pop_data(4u);
								continue;
							case 3:
								os.pop_data(8u);
								continue;
							case 4:
								os.uncompact_sint32();
								continue;
							case 5:
								os.uncompact_uint32();
								continue;
							case 6:
								os.uncompact_sint64();
								continue;
							}
							ushort len = os.unmarshal_ushort();
							os.pop_data(len);
						}
						else
						{
							os.unmarshal(this.m_oHolyEquip);
						}
					}
					else
					{
						this.m_bInBag = os.unmarshal_bool();
					}
				}
				else
				{
					// The decoded integer is cast to the enum as it is, so a number with no named
					// member is stored unchanged.
					int nResult = os.uncompact_sint32();
					this.m_nResult = (EMsgResult)nResult;
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.RoleHolyEquip.Instance.OnMsgServerResSureRecastHolyEquip(this);
		}
	}
	/// <summary>
	/// Response 90274 with the same layout as the recast response: result, bag flag, item. It is
	/// routed to the enchant handler instead.
	/// </summary>
	public class PtcG2CRes_EnchantHolyEquip : Protocol
	{
		public EMsgResult m_nResult;

		public bool m_bInBag;

		public CItemData m_oHolyEquip = new CItemData();

		public PtcG2CRes_EnchantHolyEquip() : base(90274u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_EnchantHolyEquip();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)4);
			int value = (int)this.m_nResult;
			os.compact_sint32(value);
			os.pushdatatype(2u, (Marshal.DataType)0);
			os.marshal(this.m_bInBag);
			os.pushdatatype(3u, (Marshal.DataType)7);
			os.marshal(this.m_oHolyEquip);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						if (b2 != 3)
						{
							switch (b)
							{
							case 0:
								os.pop_data(1u);
								continue;
							case 1:
								os.pop_data(2u);
								continue;
							case 2:
								os.pop_data(4u);
								continue;
							case 3:
								os.pop_data(8u);
								continue;
							case 4:
								os.uncompact_sint32();
								continue;
							case 5:
								os.uncompact_uint32();
								continue;
							case 6:
								os.uncompact_sint64();
								continue;
							}
							ushort len = os.unmarshal_ushort();
							os.pop_data(len);
						}
						else
						{
							os.unmarshal(this.m_oHolyEquip);
						}
					}
					else
					{
						this.m_bInBag = os.unmarshal_bool();
					}
				}
				else
				{
					int nResult = os.uncompact_sint32();
					this.m_nResult = (EMsgResult)nResult;
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.RoleHolyEquip.Instance.OnMsgServerResEnchantHolyEquip(this);
		}
	}
	/// <summary>
	/// Request 6772 naming an activity by a byte type and a ushort table ID, sent as fields 1 and
	/// 2.
	/// </summary>
	public class PtcC2GReq_GetServerAchieveReward : Protocol
	{
		public byte m_btActivityType;

		public ushort m_wActivityInTableID;

		public PtcC2GReq_GetServerAchieveReward() : base(6772u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GetServerAchieveReward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)0);
			os.marshal(this.m_btActivityType);
			os.pushdatatype(2u, (Marshal.DataType)1);
			os.marshal(this.m_wActivityInTableID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						switch (b)
						{
						case 0:
							os.pop_data(1u);
							continue;
						case 1:
							os.pop_data(2u);
							continue;
						case 2:
							os.pop_data(4u);
							continue;
						case 3:
							os.pop_data(8u);
							continue;
						case 4:
							os.uncompact_sint32();
							continue;
						case 5:
							os.uncompact_uint32();
							continue;
						case 6:
							os.uncompact_sint64();
							continue;
						}
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					else
					{
						this.m_wActivityInTableID = os.unmarshal_ushort();
					}
				}
				else
				{
					this.m_btActivityType = os.unmarshal_byte();
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Request 1037 with a ushort chapter ID in field 1 and a byte mode in field 2.
	/// </summary>
	public class PtcC2GReq_GetChapterAward : Protocol
	{
		public ushort m_wChapterID;

		public byte m_btMode;

		public PtcC2GReq_GetChapterAward() : base(1037u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GetChapterAward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, (Marshal.DataType)1);
			os.marshal(this.m_wChapterID);
			os.pushdatatype(2u, (Marshal.DataType)0);
			os.marshal(this.m_btMode);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				uint b2 = num2;
				// The outer test is field 1, the chapter ushort. Field 2, the mode byte, is tested
				// inside it, and anything else falls to the skip.
				if (b2 != 1)
				{
					if (b2 != 2)
					{
						switch (b)
						{
						case 0:
							os.pop_data(1u);
							continue;
						case 1:
							os.pop_data(2u);
							continue;
						case 2:
							os.pop_data(4u);
							continue;
						case 3:
							os.pop_data(8u);
							continue;
						case 4:
							os.uncompact_sint32();
							continue;
						case 5:
							os.uncompact_uint32();
							continue;
						case 6:
							os.uncompact_sint64();
							continue;
						}
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					else
					{
						this.m_btMode = os.unmarshal_byte();
					}
				}
				else
				{
					this.m_wChapterID = os.unmarshal_ushort();
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Request 1076 without fields; its encoded body is empty.
	/// </summary>
	public class PtcC2GReq_CommodityList : Protocol
	{
		public PtcC2GReq_CommodityList() : base(1076u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_CommodityList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Returns the stream untouched, so callers can chain it like the field-writing
			// versions.
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				switch (b)
				{
				case 0:
					os.pop_data(1u);
					break;
				case 1:
					os.pop_data(2u);
					break;
				case 2:
					os.pop_data(4u);
					break;
				case 3:
					os.pop_data(8u);
					break;
				case 4:
					os.uncompact_sint32();
					break;
				case 5:
					os.uncompact_uint32();
					break;
				case 6:
					os.uncompact_sint64();
					break;
				default:
				{
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
					break;
				}
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Request 1096 without fields. When decoding, it relies on the same type-only skip loop as the
	/// other empty requests.
	/// </summary>
	public class PtcC2GReq_AuctionMyList : Protocol
	{
		public PtcC2GReq_AuctionMyList() : base(1096u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_AuctionMyList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				switch (b)
				{
				case 0:
					os.pop_data(1u);
					break;
				case 1:
					os.pop_data(2u);
					break;
				case 2:
					os.pop_data(4u);
					break;
				case 3:
					os.pop_data(8u);
					break;
				case 4:
					os.uncompact_sint32();
					break;
				case 5:
					os.uncompact_uint32();
					break;
				case 6:
					os.uncompact_sint64();
					break;
				default:
				{
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
					break;
				}
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
	/// <summary>
	/// Message 90180 with no payload; marshal returns the stream unchanged.
	/// </summary>
	public class PtcC2GNtf_EchoChromeChangeMap : Protocol
	{
		public PtcC2GNtf_EchoChromeChangeMap() : base(90180u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GNtf_EchoChromeChangeMap();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// Each incoming field is skipped by wire type. The consumed total must still equal
			// uSize exactly, or an exception is thrown.
			int num = os.position();
			while (os.position() - num < (int)uSize)
			{
				uint num2 = uint.MaxValue;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				switch (b)
				{
				case 0:
					os.pop_data(1u);
					break;
				case 1:
					os.pop_data(2u);
					break;
				case 2:
					os.pop_data(4u);
					break;
				case 3:
					os.pop_data(8u);
					break;
				case 4:
					os.uncompact_sint32();
					break;
				case 5:
					os.uncompact_uint32();
					break;
				case 6:
					os.uncompact_sint64();
					break;
				default:
				{
					ushort len = os.unmarshal_ushort();
					os.pop_data(len);
					break;
				}
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}
