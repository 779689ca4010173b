/*
 * Debug list of the current player's animation clips. On showing, the list is rebuilt with one
 * item per AnimationState, labelled with the clip name. Clicking an item plays that clip once
 * through the player's action controller.
 */
namespace Game.UI
{
	using Game.UI.UICommon;
	using UnityEngine;
	using Dispatch;
	using Gameplay;
	using Flags;
	public class DlgListAct : DlgBase<DlgListAct, DlgListActBehaviour>
	{   
	    public override string fileName
	    {
	        get{return BaseDLL.kDlgListAct;}
	    }
	    protected override void OnShowing(){
	        Refresh ();
	    }

	    protected override void OnShown ()
	    {
	        // The list is cleared before the player check, so it ends up empty when there is no
	        // current player or no Animation component.
	        _viewInstance.m_List_Act.Clear();
	        if(GameContext.GetPlayer().GetCurrentPlayer()==null || GameContext.GetPlayer().GetCurrentPlayer().animation==null){
	            return;
	        }
	        foreach(AnimationState anm in GameContext.GetPlayer().GetCurrentPlayer().animation){
	            IXUIListItem listItem = _viewInstance.m_List_Act.AddListItem();
	            if(listItem != null)
	            {
	                listItem.SetText("Text_Name", anm.name);
	            }
	        }
	    }

	    public override void RegisterEvent()
	    {
	        _viewInstance.m_List_Act.RegisterListOnClickEventHandler(OnItemClick);
	    }
	    
	    bool OnClick(IXUIButton btn)
	    {
	        Refresh();
	        return true;
	    }

	    bool OnItemClick(IXUIListItem sender)
	    {
	        if(sender == null)
	            return true;
	        // The first label holds the clip name written in OnShown. Items without labels are
	        // ignored, and true is still returned.
	        if(sender.Labels == null || sender.Labels.Count <=0)
	            return true;
            // WrapMode.Once plays the clip a single time; the action is sent on the ACT_ACTION
            // chat channel.
            GameContext.GetPlayer().GetActionController().DoAction(sender.Labels[0].GetText(),ChatUtility.ChatChannel.ACT_ACTION,WrapMode.Once,true);
	        
	        return true;
	    }
	}
}
