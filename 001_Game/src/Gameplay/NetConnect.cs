/*
 * The table of handlers for the App/Flags-era messages, by message code: ServerMessageHandler
 * registers each code's handler here. A later registration of a code replaces the earlier one.
 */
using System;
using System.Collections.Generic;

namespace Gameplay
{
    public sealed class NetConnect
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(NetConnect));
        private static readonly NetConnect instance = new NetConnect();

        private readonly Dictionary<ushort, Action<global::Flags.EquipSoulData>> handlers = new Dictionary<ushort, Action<global::Flags.EquipSoulData>>();

        private NetConnect()
        {
        }

        public static NetConnect Instance()
        {
            return instance;
        }

        public void Register(ushort code, Action<global::Flags.EquipSoulData> handler)
        {
            if (handlers.ContainsKey(code))
            {
                Log.DebugFormat("Handler of {0} replaced", code);
            }
            handlers[code] = handler;
        }
    }
}
