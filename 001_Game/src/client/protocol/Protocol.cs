/*
 * Base class for network messages. Each subclass fixes a numeric type and registers a prototype
 * under it. GetProtocol clones that prototype for an incoming type, and Encode and Decode wrap the
 * subclass's marshal and unmarshal.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
    public abstract class Protocol
    {
        public const int MAXMSGSIZE = 524288;

        protected UInt32 m_Type;

        protected static Dictionary<UInt32, Protocol> m_ProtocolDict = new Dictionary<UInt32, Protocol>();

        public Protocol(UInt32 type)
        {
            m_Type = type;
        }

        public abstract Protocol clone();

        public abstract OctetsStream marshal(OctetsStream os);

        public abstract OctetsStream unmarshal(OctetsStream os, UInt32 uSize);

        public abstract void Proccess();

        public UInt32 GetMsgType()
        {
            return m_Type;
        }

        public static Protocol GetProtocol(UInt32 type)
        {
            Protocol pro;
            if (m_ProtocolDict.TryGetValue(type, out pro))
            {
                // Cloning gives each decoded message a fresh object instead of the shared
                // prototype; an unknown type returns null.
                return pro.clone();
            }
            return null;
        }

        public static void RegisterProtocol(UInt32 type, Protocol pro)
        {
            if (pro != null)
            {
                // Dictionary.Add throws if the type is already registered; a null prototype is
                // skipped.
                m_ProtocolDict.Add(type, pro);
            }
        }

        public void Encode(OctetsStream os)
        {
            OctetsStream data = new OctetsStream();
            marshal(data);
            // The body goes into a separate stream first so its size is known; output is compact
            // type, compact size, then the body bytes.
            os.compact_uint32(m_Type).compact_uint32((UInt32)data.size());
            os.insert(os.size(), data);
        }

        public void Decode(OctetsStream os, UInt32 uSize)
        {
            unmarshal(os, uSize);
        }
    }
}
