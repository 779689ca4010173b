/*
 * Declares a dialog that loads the "DlgNearlyDie.UI" resource with empty setup, reset and event
 * registration, leaving all behaviour to DlgBase.
 */
using UnityEngine;
using Game.UI.UICommon;
using client.protocol;
using Games.GlobePlayer;
using Games.LogicObj;
using Game.Logic;

namespace Game.UI
{
    public class DlgNearlyDie : DlgBase<DlgNearlyDie, DlgNearlyDieBehaviour>
    {
        public override string fileName
        {
            get { return "DlgNearlyDie.UI"; }
        }
        public override void Init()  { }
        public override void Reset() { }
        public override void RegisterEvent()
        {
        }
    }
}
