/*
 * Configures a dialog by overriding DlgBase properties and pairing it with DlgBufferBehaviour.
 */
using UnityEngine;

namespace Game.UI
{
	public class DlgBuffer : DlgBase<DlgBuffer,DlgBufferBehaviour>
	{		      
		public override string fileName {get {return "DlgBuffer/DlgBuffer";}}
		public override bool IsBundle {get {return false;}}
		public override bool Cleanup {get {return true;}}
		
		/// <summary>
		/// These overrides never call the base versions, so no base setup runs here.
		/// </summary>
		public override void Init()
		{
			
		}
		
		public override void Reset()
		{
			
		}
		
		public override void RegisterEvent()
		{

		}

	}
}
