/*
 * Radial quick menu driven by the joystick. On show, menu entries the player's level unlocks are
 * gathered and paged six per group. Each frame, Update turns the stick direction into one of eight
 * selections and updates the highlights. Releasing JoystickButton5 acts on the current selection.
 * With no selection the menu hides. Left and Right flip pages with wrap-around. Any other
 * direction triggers the entry in that slot, and the menu hides if the entry's id is recognised.
 */
namespace Game.UI
{
	using System.Collections.Generic;
	using Game.UI.UICommon;
	using UnityEngine;
	using Dispatch;
	using Catalog;
	using Gameplay;
	using Flags;
	using App.Tiles;
	using a;
	//菜单
	public class DlgQuickMenuBox : DlgBase<DlgQuickMenuBox, DlgQuickMenuBoxBehaviour>
	{
	    /// <summary>
	    /// Values run from 1 to 18 in order. OnFunctionTriggered casts MenuEntryData.id to this
	    /// enum, so ids are matched by number.
	    /// </summary>
	    public enum E_FUNC_TYPE
	    {
	        Vip = 1,
	        Shop,
	        EverydayShop,
	        Prize,
	        Task,
	        JoyStick,
	        WorldMap,
	        Faq,
	        AutoPlay,
	        Afk,
	        Move,
	        AutoPath,
	        Zodiac,
	        Chat,
	        EventSystem,
	        ClientState,
	        MainMenu,
	        Activity
	    }

	    /// <summary>
	    /// Slots per page. It is also how many list items RefreshFunctionButton and
	    /// UpdateFunctionUI visit.
	    /// </summary>
	    const int kiMaxFunctionNum = 6;
	    private List<MenuEntryData> matchedIconData = new List<MenuEntryData>();	//所有匹配等级的icon数据
	    private E_SELECT_BUTTON currentSelectButton = E_SELECT_BUTTON.None;
	    /// <summary>
	    /// Values 0 to 5 double as slot indices in m_List_Function. Left (6) and Right (7) fall
	    /// outside that range, so they highlight no slot, and None (-1) highlights nothing.
	    /// </summary>
	    private enum E_SELECT_BUTTON
	    {
	        None = -1,   //中间
	        Up = 3,    //上
	        UpRight = 2,  //右上
	        Right = 7,  //右
	        DownRight = 1,  //右下
	        Down = 0,   //下
	        DownLeft = 5, //左下
	        Left = 6,  //左
	        UpLeft = 4,  //左上		
	    }
	    public override string fileName
	    {
	        get { return BaseDLL.kDlgQuickMenuBox; }
	    }
	    public override int layer
	    {
	        get
	        {
	            return 1;
	        }
	    }
	    public override void Init()
	    {
	    }
	    public override void Reset()
	    {

	    }

	    protected override void OnShowing()
	    {
	        Refresh();
	    }
	    protected override void OnShown()
	    {
	        // UpdateUI runs before the selection reset. Passing None gets past
	        // RefreshFunctionButton's early return even when None is already current, so stale
	        // highlights are cleared on every show.
	        base.OnShown();
	        UpdateUI();
	        RefreshFunctionButton(E_SELECT_BUTTON.None);
	    }

	    /// <summary>
	    /// Dead zone per axis: a component must exceed 0.25 in magnitude to count. For example,
	    /// (0.3, 0.3) selects UpRight, while (0.5, 0.1) selects Right.
	    /// </summary>
	    const float JOYSTICK_OFFSET = 0.25f;
	    Vector2 stickVec;
	    public override void Update()
	    {
	        if (!IsVisible() || !Prepared)
	        {
	            return;
	        }
	        // When both axes are inside the dead zone, no branch calls RefreshFunctionButton. The
	        // last direction therefore stays selected, and a button release acts on it.
	        stickVec = Game.InputManager.Instance.GetJoyStickDir();
	        if (stickVec.y > JOYSTICK_OFFSET)
	        {
	            if (stickVec.x > JOYSTICK_OFFSET)
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.UpRight);
	            }
	            else if (stickVec.x < -JOYSTICK_OFFSET)//左
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.UpLeft);
	            }
	            else
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.Up);
	            }
	        }
	        else if (stickVec.y < -JOYSTICK_OFFSET)
	        {
	            if (stickVec.x > JOYSTICK_OFFSET)//右
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.DownRight);
	            }
	            else if (stickVec.x < -JOYSTICK_OFFSET)//左
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.DownLeft);
	            }
	            else
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.Down);
	            }
	        }
	        else
	        {
	            if (stickVec.x > JOYSTICK_OFFSET)//右
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.Right);
	            }
	            else if (stickVec.x < -JOYSTICK_OFFSET)//左
	            {
	                RefreshFunctionButton(E_SELECT_BUTTON.Left);
	            }
	        }
	        // GetKeyUp is true only on the frame the button is released, so each release acts
	        // once.
	        if (Input.GetKeyUp(KeyCode.JoystickButton5))
	        {
	            JoystickButtonUp();
	        }
	    }

	    /// <summary>
	    /// Repeating the same direction is skipped to avoid resetting highlights every frame. The
	    /// side highlights follow Left and Right, and each slot's Group_FunctionSelect is shown
	    /// only where the slot index equals the enum value.
	    /// </summary>
	    private void RefreshFunctionButton(E_SELECT_BUTTON eSelectButton)
	    {
	        if (currentSelectButton == eSelectButton && eSelectButton != E_SELECT_BUTTON.None)
	        {
	            return;
	        }
	        currentSelectButton = eSelectButton;
	        _viewInstance.m_Group_Highlight_Left.SetVisible(eSelectButton == E_SELECT_BUTTON.Left);
	        _viewInstance.m_Group_Highlight_Right.SetVisible(eSelectButton == E_SELECT_BUTTON.Right);

	        int iButtonSelect = (int)eSelectButton;
	        for (int i = 0; i < kiMaxFunctionNum; i++)
	        {
	            var item = _viewInstance.m_List_Function.GetItemByIndex(i);

	            if (item != null)
	            {
	                IXUIGroup gObj = (item.GetUIObject("Group_FunctionSelect") as IXUIGroup);
	                gObj.SetVisible(i == iButtonSelect);
	            }
	        }
	    }

	    /// <summary>
	    /// Zero-based page index. It persists between shows and is clamped by UpdateUI.
	    /// </summary>
	    int currentGroupIndex;
	    int GroupCount
	    {
	        get
	        {
	            // Ceiling of Count / 6, with a minimum of 1: 0 entries give (-1)/6+1 = 1 because
	            // C# integer division truncates toward zero, 6 give 1, and 7 give 2.
	            return (matchedIconData.Count - 1) / kiMaxFunctionNum + 1;
	        }
	    }

	    /// <summary>
	    /// Entries keep the repository's order. An entry is included when the player's level is at
	    /// least its OpenLevel.
	    /// </summary>
	    void UpdateUI()
	    {
	        matchedIconData.Clear();
	        int playerLevel = GameContext.GetPlayer().GetLevel();
	        for (int i = 0, count = MenuEntryRepository.Instance().Infos.Count; i < count; i++)
	        {
	            MenuEntryData data = MenuEntryRepository.Instance().Infos[i];
	            if (playerLevel < data.OpenLevel)
	            {
	                continue;
	            }
	            matchedIconData.Add(data);
	        }
	        if (currentGroupIndex >= GroupCount)    //当玩家等级变化时可能需要修正页数
	            currentGroupIndex = GroupCount - 1;
	        UpdateFunctionUI();
	    }


		/// <summary>
		/// The slot maps to a flat index. For example, page 1 slot 2 gives 1*6+2 = 8, and indices
		/// past the end return null.
		/// </summary>
		MenuEntryData GetFunctionAtCurrentGroup(int buttonIndex)
		{
			int iconIndex = currentGroupIndex * kiMaxFunctionNum + buttonIndex;
			if (iconIndex < matchedIconData.Count && matchedIconData.Count > 0)
			{
				return matchedIconData[iconIndex];
			}
			return null;
		}

		/// <summary>
		/// Filled slots show the entry's name and icon. Empty slots on the last page show
		/// ClientText.none and hide the icon.
		/// </summary>
		void UpdateFunctionUI()
		{
			for (int i = 0; i < kiMaxFunctionNum; i++)
			{
				var item = _viewInstance.m_List_Function.GetItemByIndex(i);
				if (item != null)
				{
					MenuEntryData data = GetFunctionAtCurrentGroup(i);
					IXUISprite iconSprite = (item.GetUIObject("Sprite_Icon") as IXUISprite);
					if (data != null)
					{
						item.SetText("Text_Name", data.strName);
						iconSprite.SetVisible(true);
						iconSprite.SetSprite(data.iconID);
					}
					else
					{
						item.SetText("Text_Name", ClientText.none);
						iconSprite.SetVisible(false);
					}
				}
			}
		}
	    /// <summary>
	    /// 当点击某一个功能按钮后需要关闭或转跳至其他页面的动作在此处理
	    /// </summary>
	    bool OnFunctionTriggered(int functionId)
	    {
	        // Each named case returns true, so the caller hides the menu. Shop and Activity toggle
	        // their dialogs, while the others open or start something. Ids with no case return
	        // false, and the menu stays open.
	        bool success = true;
	        E_FUNC_TYPE eFunctionType = (E_FUNC_TYPE)functionId;
	        switch (eFunctionType)
	        {
	            case E_FUNC_TYPE.Vip:
	                DlgVip.singleton.SetShowType(DlgVip.DlgVipShowType.EVT_VIPBuyType);
	                break;
	            case E_FUNC_TYPE.Shop:
					DlgShop.singleton.SetVisible(!DlgShop.singleton.IsVisible());
	                break;
				case E_FUNC_TYPE.EverydayShop:
		            GrailNetwork.Instance().OpenServerActivity();
		            DlgShopEverydaySale.singleton.SetVisible(true);
		            break;
				case E_FUNC_TYPE.Prize:
		            // The prize type is set only when the prize dialog is not already visible.
		            if (!DlgPrize.singleton.IsVisible())
		            {
			            DlgPrize.singleton.SetPrizeType(DlgPrize.eDlgType.NewbiePrize);
		            }
		            break;
	            case E_FUNC_TYPE.Task:
	                Game.Logic.Login.Instance.GetLineInfo();
	                break;
				case E_FUNC_TYPE.JoyStick:
					DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.DlgJoystickcomState();
					break;
				case E_FUNC_TYPE.WorldMap:
					DlgWorldMap.singleton.OpenForCall();
		            break;
	            case E_FUNC_TYPE.Faq:
	                DlgFAQ.singleton.SetVisible(true);
	                break;
	            case E_FUNC_TYPE.AutoPlay:
	                GuildBattleManager.Instance().ToggleAutoPlay();
	                break;
				case E_FUNC_TYPE.Afk:
					DlgBase<DlgAFK,DlgAFKBehaviour>.singleton.SetVisible(true);
					break;
				case E_FUNC_TYPE.Move:
					ShipManager.Instance().SetActionMode(ActionMode.Move);
					break;
				case E_FUNC_TYPE.AutoPath:
		            RideManager.Instance().StartAutoPath();
		            break;
	            case E_FUNC_TYPE.Zodiac:
	                DlgZodiacMain.singleton.SetShowType(DlgZodiacMain.ShowType.Main);
	                break;
	            case E_FUNC_TYPE.Chat:
	                DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.SetVisible(true);
	                break;
	            case E_FUNC_TYPE.EventSystem:
	                ActivityService.Instance().OpenEventSystem();
	                break;
	            case E_FUNC_TYPE.ClientState:
	                ArenaManager.Instance().ShowClientState();
	                break;
	            case E_FUNC_TYPE.MainMenu:
	                DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Role);
	                break;
	            case E_FUNC_TYPE.Activity:
	                DlgActivity.singleton.SetVisible(!DlgActivity.singleton.IsVisible());
	                break;
	            default:
	                success = false;
	                break;
	        }
	        return success;
	    }

	    void JoystickButtonUp()
	    {
	        if (currentSelectButton == E_SELECT_BUTTON.None)
	        {
	            SetVisible(false);
	        }
	        else if (currentSelectButton == E_SELECT_BUTTON.Left)
	        {
	            // Paging wraps around: with 3 pages, Left on page 0 goes to page 2. With a single
	            // page it stays on 0.
	            if (currentGroupIndex <= 0)
	            {
	                currentGroupIndex = GroupCount - 1;
	            }
	            else
	            {
	                currentGroupIndex--;
	            }
	            UpdateFunctionUI();
	        }
	        else if (currentSelectButton == E_SELECT_BUTTON.Right)
	        {
	            // Right on the last page wraps to page 0.
	            if (currentGroupIndex >= GroupCount - 1)
	            {
	                currentGroupIndex = 0;
	            }
	            else
	            {
	                currentGroupIndex++;
	            }
	            UpdateFunctionUI();
	        }
	        else
	        {
	            int buttonIdx = (int)currentSelectButton;
	            // Only slot selections 0 to 5 reach this branch, because None, Left and Right are
	            // handled above.
	            if (buttonIdx >= 0 && buttonIdx < kiMaxFunctionNum)
	            {
	                MenuEntryData funcData = GetFunctionAtCurrentGroup(buttonIdx);
	                if (funcData != null)
	                {
	                    if (OnFunctionTriggered(funcData.id))
	                    {
	                        SetVisible(false);
	                    }
	                }
	            }
	        }
	    }

		/// <summary>
		/// Reports the dialog as not focusable.
		/// </summary>
		public override bool Focusable
		{
			get
			{
				return false;
			}
		}
	}
}
