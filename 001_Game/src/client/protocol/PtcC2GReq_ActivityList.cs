/*
 * Request message built on protocol number 1150 that carries no fields. marshal writes nothing and
 * Proccess does nothing. unmarshal skips every incoming field by its type code, then throws if the
 * bytes read do not equal uSize.
 */
using System;
using UnityEngine;

namespace client.protocol
{
	public class PtcC2GReq_ActivityList :  Protocol
	{
		/// <summary>
		/// Empty, so receiving this message has no effect.
		/// </summary>
		public override void Proccess()
		{
		}

		#region Protocol methods

		/// <summary>
		/// Passes the protocol number to the base class.
		/// </summary>
		public PtcC2GReq_ActivityList()
		    : base(1150)
		{
		}

        /// <summary>
        /// Returns a new instance; with no fields, nothing needs copying.
        /// </summary>
        public override Protocol clone()
		{
			return new PtcC2GReq_ActivityList();
		}

		#endregion

		#region Marshal methods

        public override OctetsStream marshal(OctetsStream os)
		{
			// The body is empty, so only whatever the base class writes is sent.
			return os;
		}

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int p = os.position();
            while ((os.position() - p) < uSize)
			{
                uint uIndex = UInt32.MaxValue;
                byte uVarType = Byte.MaxValue;
				os.popdatatype(ref uIndex, ref uVarType);

                // The switch is on the type code alone, because the message has no fields to keep.
                // Codes 0 to 3 skip 1, 2, 4 or 8 bytes; 4 to 6 read and drop compact integers; any
                // other code reads a ushort length and skips that many bytes.
                switch (uVarType)
				{
                    case 0:
                        {
                            os.pop_data(1);
                        }
                        break;
                    case 1:
                        {
                            os.pop_data(2);
                        }
                        break;
                    case 2:
                        {
                            os.pop_data(4);
                        }
                        break;
                    case 3:
                        {
                            os.pop_data(8);
                        }
                        break;
                    case 4:
                        {
                            os.uncompact_sint32();
                        }
                        break;
                    case 5:
                        {
                            os.uncompact_uint32();
                        }
                        break;
                    case 6:
                        {
                            os.uncompact_sint64();
                        }
                        break;
                    default:
                        {
                            UInt16 uMaxSize = os.unmarshal_ushort();
                            os.pop_data(uMaxSize);
                        }
                        break;
				}
			}
			// Fails when the last skipped field runs past uSize.
			if (os.position() - p != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
		#endregion
	}
}
