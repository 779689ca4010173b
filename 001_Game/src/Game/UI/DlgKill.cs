/*
 * Kill-count popup, kept alive between uses and drawn on layer 3. ShowKillCount writes the command
 * text for "KILLCOUNT" followed by the number. Both show methods then register a timer whose
 * callback, SetKillTimer, hides the dialog again. If the view is not yet prepared after
 * SetVisible(true), no text is set and no timer is registered.
 */
namespace Game.UI
{
	using Core;
	using global::Platform;
	public class DlgKill : DlgBase<DlgKill, DlgKillBehaviour>
	{
	    public override string fileName
	    {
	        get { return BaseDLL.kDlgKill; }
	    }

	    public override bool Persist
	    {
	        get { return true; }
	    }
	    public override int layer
	    {
	        get{ return 3;}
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

	    public void ShowWithTimer()
	    {
	        SetVisible(true);
	        if(!Prepared)
	        {
	            return;
	        }
			ServiceLocator<UIFactory>.Instance().RegisterTimerHandler(0, 1, new AnimationFinishedCallback(SetKillTimer));
	    }
	    public void ShowKillCount(int iKill)
	    {
	        SetVisible(true);
	        if(!Prepared)
	        {
	            return;
	        }

	        // Plain string concatenation: a kill count of 5 produces the localized "KILLCOUNT"
	        // text with "5" appended directly after it.
	        _viewInstance.m_Label_Kill.SetText(BaseDLL.GetCommandText("KILLCOUNT") + iKill);

			ServiceLocator<UIFactory>.Instance().RegisterTimerHandler(0, 1, new AnimationFinishedCallback(SetKillTimer));
	    }
	    public void OnRelease()
	    {
	        
	    }
	    /// <summary>
	    /// Timer callback that only hides the dialog and returns true; the argument is ignored.
	    /// </summary>
	    bool SetKillTimer(uint dwID)
	    {
	        SetVisible(false);
	        return true;
	    }
	}
}
