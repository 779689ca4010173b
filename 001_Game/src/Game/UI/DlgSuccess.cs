/*
 * Shows a success or a failure result. SetResult, and Show which calls it, stores the outcome and
 * then either refreshes the dialog if it is already visible or makes it visible. The ShowEffect
 * override activates the child that matches the outcome, plays its animation and restarts its
 * particle systems, while HideEffects deactivates both children and refreshes. The dialog reports
 * itself as not focusable.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
	public partial class DlgSuccess:
		DlgBase<DlgSuccess,DlgSuccessBehaviour>
	{
		private bool isSuccess = false;
		
		public override string fileName
		{
			get { return DlgSuccess_Prefab_Path; }
		}

		/// <summary>
		/// isSuccess is stored before the visibility check, so both the refresh path and the show
		/// path see the new outcome.
		/// </summary>
		public void SetResult(bool res)
		{
			isSuccess = res;
			if (IsVisible())
			{
				Refresh();
				return;
			}

			this.SetVisible(true);
		}

		public void Show(bool res) { SetResult(res); }

		protected override void HideEffects()
		{
			GameObject SuccessGO = pBehaviour.m_Group_Success.gameObject.transform.FindChild(DlgSuccess_Success).gameObject;
			if(SuccessGO != null)
			{
				SuccessGO.SetActive(false);
			}

			GameObject FailureGO = pBehaviour.m_Group_Failure.gameObject.transform.FindChild(DlgSuccess_Failure).gameObject;
			if (FailureGO != null)
			{
				FailureGO.SetActive(false);
			}

			Refresh();
		}

		protected override void ShowEffect()
		{
			GameObject resGO = null;
			if (isSuccess)
			{
				resGO = pBehaviour.m_Group_Success.gameObject.transform.FindChild(DlgSuccess_Success).gameObject;
			}
			else
			{
				resGO = pBehaviour.m_Group_Failure.gameObject.transform.FindChild(DlgSuccess_Failure).gameObject;
			}

			if(resGO != null)
			{
				if (resGO.active == false)
				{
					resGO.SetActive(true);
				}

				if (resGO.animation != null)
				{
					resGO.animation.Play();
				}

				ParticleSystem[] Particles = resGO.GetComponentsInChildren<ParticleSystem>();
				foreach (ParticleSystem item in Particles)
				{
					if (item != null)
					{
						// Stop comes before Play so a particle system that is already running
						// starts again from the beginning.
						item.Stop();
						item.Play();
					}
				}
			}

		}

		public override void Init()
		{
			 
		}

		public override void Reset()
		{
			
		}

        public override void RegisterEvent()
        {

        }

        public override bool Focusable
        {
            get { return false; }
        }
	}
}
