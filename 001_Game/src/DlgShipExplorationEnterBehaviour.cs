using Core;
using Platform;
using Game.UI.UICommon;

// Binds the ship exploration entry screen: enter and close.
public class DlgShipExplorationEnterBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Enter;

	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		m_Button_Enter = FindUIObject("Button_Enter") as IXUIButton;
		if (ServiceLocator<UIFactory>.Instance().Process())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (null == m_Button_Close) m_Button_Close = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as IXUIButton;
		if (null == m_Button_Enter) m_Button_Enter = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as IXUIButton;
	}
}
