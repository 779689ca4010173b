/*
 * Receives a list of EctypeDouble values as tagged field 1 and pushes them into client state.
 * unmarshal decodes the list through the stream's generic list overload and skips unknown fields.
 * Proccess then copies the list into Ectype.Instance.EctypeAwardDouble and refreshes
 * DlgEctypeEntry if it is visible. unmarshal has to run before Proccess for the copy to hold the
 * received entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using client.protocol;
using Game.UI;
using Game.Logic;

namespace client.protocol
{
    public class PtcG2CNtf_EctypeDoubleInfo : Protocol
    {
        /// <summary>
        /// Filled in place by unmarshal. It starts empty, so calling Proccess on an instance that
        /// got no field 1 publishes an empty list.
        /// </summary>
        public List<EctypeDouble> m_oVecEctypeDoubleInfo = new List<EctypeDouble>();

        public PtcG2CNtf_EctypeDoubleInfo()
            : base(90031)
        {
        }

        override public Protocol clone()
        {
            return new PtcG2CNtf_EctypeDoubleInfo();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7);
            os.marshal<EctypeDouble>(m_oVecEctypeDoubleInfo);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int p = os.position();

            while ((os.position() - p) < uSize)
            {
                uint uid = uint.MaxValue;
                byte utype = 0xFF;
                os.popdatatype(ref uid, ref utype);

                switch (uid)
                {
                    case 1: os.unmarshal<EctypeDouble>(m_oVecEctypeDoubleInfo); break;
                    default:
                        switch (utype)
                        {
                            case OctetsStream.TYPE_VALUE_INT8: os.pop_data(1); break;
                            case OctetsStream.TYPE_VALUE_SHORT: os.pop_data(2); break;
                            case OctetsStream.TYPE_VALUE_INT32: os.pop_data(4); break;
                            case OctetsStream.TYPE_VALUE_INT64: os.pop_data(8); break;
                            case OctetsStream.TYPE_VALUE_COMPINT: os.uncompact_sint32(); break;
                            case OctetsStream.TYPE_VALUE_COMPUINT: os.uncompact_uint32(); break;
                            case OctetsStream.TYPE_VALUE_COMPINT64: os.uncompact_sint64(); break;
                            default:
                                ushort len = os.unmarshal_ushort();
                                os.pop_data(len);
                                break;
                        }
                        break;
                }
            }

            if ((os.position() - p) != uSize)
                throw new System.Exception("Error Data OR Protocol!");

            return os;
        }

        override public void Proccess()
        {
            // A new List built from ToArray() is stored, so the list object held by Ectype is
            // separate from this message's list and later changes to m_oVecEctypeDoubleInfo do not
            // alter it.
            Ectype.Instance.EctypeAwardDouble = new List<EctypeDouble>(m_oVecEctypeDoubleInfo.ToArray());
            // The dialog is refreshed only while it is visible; a hidden dialog is not touched
            // here.
            if (DlgEctypeEntry.singleton.IsVisible())
            {
                DlgEctypeEntry.singleton.Refresh();
            }
        }
    }
}
