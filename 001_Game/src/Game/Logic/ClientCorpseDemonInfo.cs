/*
 * Holds four plain public values for one record: a character ID, a level, an experience amount and
 * an ID.
 */
using System;
using UnityEngine;
using Client_Data;
using Game.UIControl;
using Game.UI;
using Game.Common;
using client.protocol;

namespace Game.Logic
{
    public class ClientCorpseDemonInfo
    {
        public UInt32 m_dwCharacterID;
        public UInt16 m_dwLevel;
        public UInt32 m_dwExp;
        public UInt32 m_dwID;
    }
}
