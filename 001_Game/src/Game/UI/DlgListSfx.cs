/*
 * Debug browser for the sound manager's effect table. Each non-null entry becomes a list item
 * labelled with its key. Reload clears the sound manager and rebuilds the list. Double-clicking an
 * item spawns that effect just in front of the player, first removing the effect this dialog
 * spawned before.
 */
namespace Game.UI
{
	using System.Collections.Generic;
	using Game.UI.UICommon;
	using Catalog;
	using Gameplay;
	using Flags;
	using UnityEngine;
	public class DlgListSfx : DlgBase<DlgListSfx, DlgListSfxBehaviour>
	{
	    /// <summary>
	    /// Handle of the effect spawned by the last double-click. It holds kInvalidVisualEffectId
	    /// until the first spawn.
	    /// </summary>
	    int iSfxID = SoundManager.kInvalidVisualEffectId;
	    public override string fileName
	    {
	        get { return BaseDLL.kDlgListSfx; }
	    }
	    private void RefreshSfxList()
	    {
	        _viewInstance.m_List_Sfx.Clear();
	        foreach (KeyValuePair<int, SoundInfo> sfxPair in SoundManager.Instance().GetTable())
	        {
	            if (sfxPair.Value != null)
	            {
	                IXUIListItem listItem = _viewInstance.m_List_Sfx.AddListItem();
                    listItem.SetText(0, sfxPair.Key.ToString());
                    // Storing the table key as the item Id lets OnItemDoubleClick pass it straight
                    // back to GetVisualEffectByID.
                    listItem.Id = sfxPair.Key;
                }
	        }
	    }

	    protected override void OnShowing()
	    {
	        RefreshSfxList();
	    }

	    //注册UI控件事件
	    public override void RegisterEvent()
	    {
	        _viewInstance.m_Button_Reload.RegisterClickEventHandler(OnClick);
	        _viewInstance.m_List_Sfx.RegisterListOnDoubleClickEventHandler(OnItemDoubleClick);
	    }

	    bool OnClick(IXUIButton btn)
	    {
	        // The table is cleared before it is enumerated again, so the rebuilt list shows
	        // whatever the table holds after Clear.
	        SoundManager.Instance().Clear();
	        RefreshSfxList();
	        return true;
	    }

	    bool OnItemDoubleClick(IXUIListItem sender)
	    {
	        if (sender != null && GameContext.GetPlayer().GetCurrentPlayer() != null)
	        {
	            if (iSfxID != SoundManager.kInvalidVisualEffectId)
	            {
	                SoundManager.Instance().RemoveVisualEffectBy(iSfxID);
	            }
	            // The spawn point is the player's Center plus the current player's normalized
	            // forward vector, which places the effect one unit ahead. The returned handle is
	            // stored so the next double-click can remove this effect.
	            iSfxID = SoundManager.Instance().GetVisualEffectByID(sender.Id, GameContext.GetPlayer().GetPlayerSelf(), GameContext.GetPlayer().Center + GameContext.GetPlayer().GetCurrentPlayer().transform.forward.normalized);
	        }
	        return true;
	    }
	}
}
