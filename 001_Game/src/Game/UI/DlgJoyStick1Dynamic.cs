/*
 * The movement stick under its layout-neutral name: both layouts use DlgJoyStick1.
 */
namespace Game.UI
{
	public class DlgJoyStick1Dynamic : DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>
	{
		protected override IDlgJoyStick1Dynamic ResolveDynamicInterface(bool bPhoneMode)
		{
			return DlgJoyStick1.singleton;
		}

		public bool Enable
		{
			get { return GetBehaviour.IsEnabled(); }
		}

		public void SetJoyEnable(bool bEnable)
		{
			GetBehaviour.SetEnabled(bEnable);
		}
	}
}
