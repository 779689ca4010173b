/*
 * Persistent dialog on layer 5 that shows one fog sprite. It stores an integer alpha percentage
 * and applies it once the dialog is visible and prepared.
 */
using Game;
using UnityEngine;
namespace Game.UI
{
	public class DlgFog : DlgBase<DlgFog, DlgFogBehaviour>
	{
		public override string fileName {
			get {
				return "DlgFog";
			}
		}
		public override int layer {
			get {
				return 5;
			}
		}
		public override bool Persist {
			get {
				return true;
			}
		}
		public override void Init ()
		{
		}
		public override void Reset()
		{
		}
		public override void RegisterEvent ()
		{
		}
		protected override void OnPrepare ()
		{
			SetFogAlpha (fogAlpha);
		}
		public void SetFogAlpha(int alpha)
		{
			fogAlpha = alpha;
			if (IsVisible () && Prepared) {
				// Converts percent to a fraction, so 50 becomes 0.5. The 1.0f keeps the division
				// from being integer division, which would give 0.
				_uis.m_Sprite_Fog.Alpha =alpha*1.0f/ 100;
			}
		}
		private int fogAlpha=100;
	}
}
