using System;

namespace Game.UI.UICommon
{
	/// <summary>
	/// Starts an asynchronous load of a UI file and returns a uint task id. The same handler
	/// instance is passed back to RemoveLoadTaskEventHandler together with that id.
	/// </summary>
	public delegate uint AddLoadTaskEventHandler(string strUIFile, Action<UnityEngine.Object> eventHandler);

	/// <summary>
	/// Reverse is -1, so the default value 0 is Toggle, not Forward.
	/// </summary>
	public enum AnimDirection
	{
		Reverse = -1,

		Toggle,

		Forward
	}

	/// <summary>
	/// Returns the tip lines through the out list. Because the list is an out parameter, every
	/// implementation has to assign it before returning, even when it returns false.
	/// </summary>
	public delegate bool AppendTips(IXUIListItem uiListItem, out System.Collections.Generic.List<string> texts);

	public delegate bool ButtonClickEventHandler(IXUIButton iXUIButton);

	public delegate bool ButtonDragEventHandler(UnityEngine.Vector2 delta);

	public delegate bool ButtonPressEventHandler(bool isPressed);

	public delegate bool CheckBoxOnCheckEventHandler(IXUICheckBox iXUICheckBox);

	public delegate bool CheckBoxOnClickEventHandler(IXUICheckBox iXUICheckBox);

	public delegate bool DynamicListOnClickEventHandler(UnityEngine.GameObject item);

	public delegate bool DynamicListOnDoubleClickEventHandler(UnityEngine.GameObject item);

	public delegate bool DynamicListOnSelectEventHandler(UnityEngine.GameObject item);

	/// <summary>
	/// Read-only view of one pointer, whether mouse or touch. Delta and TotalDelta are kept
	/// separate, and PressedCam records the camera that was active at the press.
	/// </summary>
	public interface IXMouseOrTouch
	{
		UnityEngine.Vector2 Pos
		{
			get;
		}

		UnityEngine.Vector2 Delta
		{
			get;
		}

		UnityEngine.Vector2 TotalDelta
		{
			get;
		}

		UnityEngine.GameObject Current
		{
			get;
		}

		UnityEngine.GameObject Pressed
		{
			get;
		}

		UnityEngine.Camera PressedCam
		{
			get;
		}
	}

	/// <summary>
	/// Click and press callbacks return bool. What the result means is up to the caller that
	/// invokes them.
	/// </summary>
	public interface IXUIAtlas
	{
	}

	public interface IXUIButton : IXUIObject
	{
		void SetCaption(string strText);

		void SetEnable(bool bEnable);

		void RegisterClickEventHandler(ButtonClickEventHandler deleOnClick);

		void RegisterPressEventHandler(ButtonPressEventHandler eventHandler);
	}

	public interface IXUICheckBox : IXUIObject
	{
		bool bChecked
		{
			get;
			set;
		}

		void SetEnable(bool bEnable);

		void RegisterOnCheckEventHandler(CheckBoxOnCheckEventHandler eventHandler);

		void RegisterOnClickEventHandler(CheckBoxOnClickEventHandler eventHandler);

		void SetCaption(string text);

		void SetRadioButtonRoot(IXUIObject uiObject);
	}

	/// <summary>
	/// Contract for a loadable dialog. It is bound to its panel through BindReverse and _Init, and
	/// updated per frame through _Update and LateUpdate.
	/// </summary>
	public interface IXUIDlg
	{
		IXUIPanel uiBehaviourInterface
		{
			get;
		}

		string fileName
		{
			get;
		}

		int layer
		{
			get;
		}

		int LayerNew
		{
			get;
		}

		bool Persist
		{
			get;
		}

		bool Prepared
		{
			get;
		}

		bool Focusable
		{
			get;
		}

		/// <summary>
		/// Takes obj by ref, so an implementation may replace the caller's reference with the
		/// object that holds focus.
		/// </summary>
		bool GetFocusTest(ref IXUIObject obj);

		void Load();

		/// <summary>
		/// Returns bool, unlike Load, so a caller can see whether the unload took place.
		/// </summary>
		bool UnLoad();

		void SetVisible(bool bVisible);

		bool IsVisible();

		void Reset();

		void SetDepthZ(int nDepthZ);

		bool BindReverse(IXUIPanel uiBehaviour);

		void _Update();

		void LateUpdate();

		bool IsMouseIn();

		void _Init(XUIPanel iXUIPanel);

		void Localize(UnityEngine.GameObject gameObj, string listItemName);

		bool StartFinished
		{
			get;
		}

		bool IsReseted
		{
			set;
		}

		void ReleaseForRestart();
	}

	/// <summary>
	/// Extends the label contract with a delayed SetText, where the delay is given in seconds as a
	/// float.
	/// </summary>
	public interface IXUIDynamicLabel : IXUILabel, IXUIObject
	{
		void SetText(string strText, float fDelayTime);

		void SetValue(int initValue, int lastValue);

		void SetValue(int initValue, int lastValue, float fDelayTime);
	}

	/// <summary>
	/// Works on raw GameObjects, whereas IXUIList works on IXUIListItem wrappers.
	/// </summary>
	public interface IXUIDynamicList : IXUIObject
	{
		int Count
		{
			get;
		}

		void Refresh();

		int GetSelectedIndex();

		void SetSelectedIndex(int nIndex);

		UnityEngine.GameObject GetSelectedItem();

		UnityEngine.GameObject GetItemByIndex(int nIndex);

		UnityEngine.GameObject AddListItem();

		void DelListItem(int index);

		void RegisterListOnSelectEventHandler(DynamicListOnSelectEventHandler deleOnSelect);

		void RegisterListOnClickEventHandler(DynamicListOnClickEventHandler onClick);

		void RegisterListOnDoubleClickEventHandler(DynamicListOnDoubleClickEventHandler eventHandler);

		void Clear();
	}

	public interface IXUIEventHandler
	{
		void OnPress(bool bPressDown);

		void OnPressed(string strObjID);

		void OnClick(string strObjID);

		void OnUIObjectAdd(IXUIObject uiObject);
	}

	public interface IXUIGroup : IXUIObject
	{
		System.Collections.Generic.List<IXUILabel> Labels
		{
			get;
		}

		/// <summary>
		/// Returns bool so the caller can tell whether a label matching strID was found.
		/// </summary>
		bool SetText(string strID, string strText);

		void EnableDraggablePanel(bool active);

		void SetPanelClipRange(float centerX, float centerY, float sizeX, float sizeY);

		UnityEngine.Vector4 GetPanelClipRange();
	}

	public interface IXUIInput : IXUIObject
	{
		string GetText();

		void SetText(string strText);

		void SetEnable(bool bEnable);

		void RegisterInputOnChange(InputOnChangeEventHandler eventHandler);

		void RegisterInputOnSubmit(InputOnSubmitEventHandler eventHandler);
	}

	public interface IXUILabel : IXUIObject
	{
		float AlphaVar
		{
			get;
		}

		float Alpha
		{
			get;
			set;
		}

		UnityEngine.Color Color
		{
			get;
			set;
		}

		string GetText();

		void SetText(string strText);
	}

	public interface IXUIList : IXUIObject
	{
		int Count
		{
			get;
		}

		UnityEngine.Vector2 CellSize
		{
			get;
		}

		int MaxPerLine
		{
			get;
		}

		int Arrangement
		{
			get;
		}

		UnityEngine.GameObject CenteredObject
		{
			get;
		}

		IXUIListItem CenteredListItem
		{
			get;
		}

		void SetEnableSelect(bool bEnable);

		void MoveToListItem(int childIdx, int showNum);

		IXUIListItem MoveToNextItem(UnityEngine.GameObject curItem, bool bNext);

		void RecenterOnListItem(int index);

		void RecenterOnListItemQuickly(int index);

		void Refresh();

		int GetSelectedIndex();

		void SetSelectedIndex(int nIndex);

		IXUIListItem GetSelectedItem();

		/// <summary>
		/// Looks an item up by its uint UId, whereas GetItemByIndex uses its position.
		/// </summary>
		IXUIListItem GetItemById(uint unId);

		IXUIListItem GetItemByIndex(int nIndex);

		IXUIListItem AddListItem(UnityEngine.GameObject obj);

		IXUIListItem AddListItem();

		void Clear();

		void DelListItem(IXUIListItem uiListItem);

		void Reposition();

		void RegisterListOnSelectEventHandler(ListOnSelectEventHandler deleOnSelect);

		void RegisterListOnClickEventHandler(ListOnClickEventHandler deleOnClick);

		void RegisterListOnDoubleClickEventHandler(ListOnDoubleClickEventHandler eventHandler);

		/// <summary>
		/// Has two overloads: one registers both tip and button generators, the other registers
		/// buttons only.
		/// </summary>
		void RegisterListTipGenerator(AppendTips appendTipsHandler, AppendButtons appendButtonsHandler);

		void RegisterListTipGenerator(AppendButtons appendButtonsHandler);

		void RegisterListOnRepositionEventHandler(ListOnRepositionEventHandler reposHandler);

		void RegisterListOnRecenterFinishedEventHandler(ListOnRecenterFinished recenterFinishedHandler);

		int ClipShowCount
		{
			get;
		}

		void EnableDrag(bool bEnable);

		void SetPanelClipRange(float centerX, float centerY, float sizeX, float sizeY);

		UnityEngine.Vector4 GetPanelClipRange();
	}

	/// <summary>
	/// Id and UId are separate properties of different types (int and uint). Index is read-only, so
	/// the list sets the position.
	/// </summary>
	public interface IXUIListItem : IXUIObject
	{
		/// <summary>
		/// Writable identifier, independent of the item's position.
		/// </summary>
		int Id
		{
			get;
			set;
		}

		int Index
		{
			get;
		}

		/// <summary>
		/// DataType and Data travel together, and DataType states how Data should be cast.
		/// </summary>
		int DataType
		{
			get;
			set;
		}

		object Data
		{
			get;
			set;
		}

		UnityEngine.Vector3 BackgroundScale
		{
			get;
		}

		uint UId
		{
			get;
			set;
		}

		void SetIconSprite(string strSprite);

		void SetIconSprite(string strSprite, string strAtlas);

		void SetIconTexture(string strTexture);

		void SetIconTextureAlpha(float alpha);

		void SetTextureIcon(UnityEngine.Texture tex);

		void Clear();

		void SetTip(string strTip);

		void SetColor(UnityEngine.Color color);

		void SetQuality(int nQuality);

		/// <summary>
		/// Two overloads address a label either by numeric index or by string id. Both return bool
		/// to signal a hit.
		/// </summary>
		bool SetText(uint unIndex, string strText);

		bool SetText(string strID, string strText);

		void SetEnableSelect(bool bEnable);

		void SetEnable(bool bEnable);

		System.Collections.Generic.List<IXUILabel> Labels
		{
			get;
		}

		System.Collections.Generic.List<IXUIButton> Buttons
		{
			get;
		}

		System.Collections.Generic.List<IXUISprite> Sprites
		{
			get;
		}

		System.Collections.Generic.List<IXUIPicture> Pictures
		{
			get;
		}

		System.Collections.Generic.List<IXUIProgress> Progresss
		{
			get;
		}

		System.Collections.Generic.List<IXUICheckBox> CheckBox
		{
			get;
		}

		System.Collections.Generic.List<IXUIList> Lists
		{
			get;
		}

		System.Collections.Generic.List<IXUIGroup> Groups
		{
			get;
		}
	}

	/// <summary>
	/// Adds named accessors for the parts of a head-info display on top of the generic item lists.
	/// </summary>
	public interface IXUIListItemHeadInfo : IXUIListItem, IXUIObject
	{
		IXUILabel LabelName
		{
			get;
		}

		IXUILabel Label_Title
		{
			get;
		}

		IXUILabel Label_MarryTitle
		{
			get;
		}

		IXUIProgress ProgressHp
		{
			get;
		}

		IXUIGroup Group_NewTitle
		{
			get;
		}

		IXUILabel Label_NewTitle
		{
			get;
		}

		IXUIPicture Texture_L
		{
			get;
		}

		IXUIPicture Texture_VIP
		{
			get;
		}
	}

	public interface IXUIListTaskItem : IXUIListItem, IXUIObject
	{
		IXUILabel Label_Kind
		{
			get;
		}

		IXUILabel Label_Level
		{
			get;
		}

		IXUILabel Label_Demand
		{
			get;
		}

		IXUILabel Label_Award
		{
			get;
		}

		IXUILabel Label_Trace
		{
			get;
		}

		IXUIButton Button_Cancel
		{
			get;
		}

		IXUIButton Button_Seek
		{
			get;
		}

		IXUIList List_AwardItem
		{
			get;
		}
	}

	public interface IXUIListTeamItem : IXUIListItem, IXUIObject
	{
		IXUILabel Label_Name
		{
			get;
		}

		IXUILabel Label_Level
		{
			get;
		}

		IXUIPicture Picture_Model
		{
			get;
		}

		IXUISprite Sprite_Leader
		{
			get;
		}
	}

	/// <summary>
	/// Root of the widget contracts: size queries, the underlying GameObject, a settable parent,
	/// and lookup of a child by name.
	/// </summary>
	public interface IXUIObject
	{
		UnityEngine.Vector2 RelativeSize
		{
			get;
		}

		UnityEngine.Vector2 RealSize
		{
			get;
		}

		UnityEngine.GameObject gameObject
		{
			get;
		}

		IXUIObject parent
		{
			get;
			set;
		}

		bool IsVisible();

		void SetVisible(bool bVisible);

		void OnFocus();

		void Init();

		bool IsMouseIn();

		/// <summary>
		/// Looks up a child widget by name. What comes back for an unknown name is decided by the
		/// implementation.
		/// </summary>
		IXUIObject GetUIObject(string strName);
	}

	public interface IXUIPanel : IXUIObject
	{
		IXUIDlg uiDlgInterface
		{
			get;
		}

		IXUIObject[] uiChilds
		{
			get;
		}
	}

	public interface IXUIPicture : IXUIObject
	{
		UnityEngine.Rect UVRect
		{
			get;
			set;
		}

		float Alpha
		{
			get;
			set;
		}

		UnityEngine.Color Color
		{
			get;
			set;
		}

		void SetTexture(string strTexture);

		void SetURLTexture(UnityEngine.Texture tex);

		int DataType
		{
			get;
			set;
		}

		void Clear();

		void RegisterPictureClickEventHandler(PictureClickEventHandler eventHandler);
	}

	/// <summary>
	/// SelectedIndex is a short, matching the short passed to PopupListSelectEventHanler.
	/// </summary>
	public interface IXUIPopupList : IXUIObject
	{
		string Selection
		{
			get;
			set;
		}

		short SelectedIndex
		{
			get;
			set;
		}

		bool AddItem(string strItem);

		/// <summary>
		/// Pairs a data object with each entry so it can be read back later through GetDataByIndex.
		/// </summary>
		bool AddItem(string strItem, object data);

		object GetDataByIndex(int index);

		void SetText(string text);

		void Clear();

		void RegisterPopupListSelectEventHandler(PopupListSelectEventHanler eventHandler);
	}

	public interface IXUIProgress : IXUIObject
	{
		float value
		{
			get;
			set;
		}

		UnityEngine.Color Color
		{
			get;
			set;
		}

		/// <summary>
		/// Drives a cooldown over fCDTime. bDecrease picks whether the bar drains or fills.
		/// </summary>
		void StartCD(bool bDecrease, float fCDTime);
	}

	/// <summary>
	/// This type and IXUISlider do not extend IXUIObject, so they carry no GameObject or visibility
	/// members.
	/// </summary>
	public interface IXUIScrollBar
	{
		float value
		{
			get;
			set;
		}

		float size
		{
			get;
			set;
		}

		void RegisterScrollBarChangeEventHandler(ScrollBarChangeEventHandler eventHandler);

		void RegisterScrollBarDragFinishedEventHandler(ScrollBarDragFinishedEventHandler eventHandler);

		void MoveToNext(bool bNext);
	}

	public interface IXUISlider
	{
		float value
		{
			get;
			set;
		}

		void RegisterValueChangeEventHandler(SliderValueChangeEventHandler eventHandler);
	}

	public interface IXUISprite : IXUIObject
	{
		IXUIAtlas uiAtlas
		{
			get;
		}

		string spriteName
		{
			get;
		}

		float Alpha
		{
			get;
			set;
		}

		UnityEngine.Color Color
		{
			get;
			set;
		}

		bool SetSprite(string strSpriteName, string strAtlas);

		bool SetSprite(string strSpriteName);

		bool SetSpriteByQuality(int quality);

		bool PlayFlash(bool bLoop);

		bool StopFlash();

		void SetEnable(bool bEnable);

		void RegisterSpriteClickEventHandler(SpriteClickEventHandler eventHandler);

		void RegisterSpritePressEventHandler(SpritePressEventHandler eventHandler);

		void RegisterSpriteDragEventHandler(SpriteDragEventHandler eventHandler);
	}

	public interface IXUITextList : IXUIObject
	{
		void Clear();

		void Add(string text);

		void AddLine(string text);

		void GotoFirstLine();

		void ResetScroll();

		void SetAutoScroll(bool bAuto);

		void GotoLastLine();

		void RegisterUrlClickEventHandler(UrlClickEventHandler eventHandler);

		void RegisterClickEventHandler(TextListClickEventHandler eventHandler);
	}

	public interface IXUITimerLabel : IXUIObject
	{
		void SetTime(TimeSpan timeSpan);

		void SetText(string text);

		void SetShowText(bool flag);

		/// <summary>
		/// This overload also takes bTiming. The single-argument SetTime leaves that choice to the
		/// implementation.
		/// </summary>
		void SetTime(TimeSpan timeSpan, bool bTiming);

		/// <summary>
		/// Registers an Action to be called when timing finishes.
		/// </summary>
		void RegisterFinishTimingEventHandler(Action action);
	}

	/// <summary>
	/// Global UI helpers plus hooks through which the layer receives its event, loading and tip
	/// handlers.
	/// </summary>
	public interface IXUITool
	{
		void SetActive(UnityEngine.GameObject obj, bool state);

		void SetLayer(UnityEngine.GameObject go, int layer);

		void SetUIEventFallThrough(UnityEngine.GameObject obj);

		void SetUIEventGenericHandler(IXUIEventHandler uiEventHandler);

		/// <summary>
		/// The UI layer loads files asynchronously only through the handler registered here.
		/// </summary>
		void SetAddLoadTaskEventHandler(AddLoadTaskEventHandler eventHandlerLoadUIAsyn);

		void SetRemoveLoadTaskEventHandler(RemoveLoadTaskEventHandler eventHandler);

		void SetUITipEventHandler(ShowTipsEventHandler eventHandler);

		string GetHierarchy(UnityEngine.GameObject obj);

		IXMouseOrTouch GetMouseOrTouch();

		UnityEngine.Camera GetUICamera();

		void Play(UnityEngine.Animation anim, AnimDirection direction, EventHandler onFinish);

		bool IsAnyTouchInUI();

		void Localize(UnityEngine.GameObject gameObj, System.Collections.Generic.Dictionary<string, string> localStrings);

		bool IsInputHasFocus
		{
			get;
		}

		int ManualHeight
		{
			get;
		}

		UnityEngine.GameObject GetScreenRayCastObject(UnityEngine.Vector3 inPos);

		/// <summary>
		/// Both bound queries fill the bound passed by ref and return bool to report whether it was
		/// written.
		/// </summary>
		bool GetSpritePixelBound(UnityEngine.GameObject obj, ref UnityEngine.Bounds bound);

		bool GetColliderBound(UnityEngine.GameObject obj, ref UnityEngine.Bounds bound);

		float PixelSizeAdjustment
		{
			get;
		}
	}

	public delegate bool InputOnChangeEventHandler(IXUIInput uiInput);

	public delegate bool InputOnClickEventHandler(IXUIInput uiInput);

	public delegate bool InputOnSubmitEventHandler(IXUIInput uiInput);

	public delegate bool ListOnClickEventHandler(IXUIListItem uiListItem);

	public delegate bool ListOnDoubleClickEventHandler(IXUIListItem uiListItem);

	public delegate void ListOnRecenterFinished(IXUIListItem uiListItem);

	public delegate void ListOnRepositionEventHandler();

	public delegate bool ListOnSelectEventHandler(IXUIListItem uiListItem);

	public delegate bool PictureClickEventHandler(IXUIPicture iXUIPicture);

	public delegate bool PopupListSelectEventHanler(short nSelectedIndex);

	/// <summary>
	/// Takes the task id that AddLoadTaskEventHandler returned, together with the same callback, to
	/// cancel that load.
	/// </summary>
	public delegate void RemoveLoadTaskEventHandler(uint taskId, Action<UnityEngine.Object> action);

	public delegate bool ScrollBarChangeEventHandler(IXUIScrollBar iXUIScrollBar);

	public delegate bool ScrollBarDragFinishedEventHandler(IXUIScrollBar iXUIScrollBar);

	public delegate bool ShowTipsEventHandler(IXUIListItem uiListItem, AppendTips appendTips, AppendButtons appendButtons);

	public delegate bool SliderValueChangeEventHandler(IXUISlider uiSlider);

	public delegate bool SpriteClickEventHandler(IXUISprite iXUISprite);

	public delegate bool SpriteDragEventHandler(UnityEngine.Vector2 delta);

	public delegate bool SpritePressEventHandler(bool isPressed);

	public delegate bool TextListClickEventHandler(IXUITextList iXUITextList);

	/// <summary>
	/// UUIT_Max comes last, with value 7, and serves as the count of the seven link types before
	/// it.
	/// </summary>
	public enum UI_URL_ID_TYPE
	{
		UUIT_point,

		UUIT_player,

		UUIT_pet,

		UUIT_item,

		UUIT_Team,

		UUIT_Guild,

		UUIT_Emotion,

		UUIT_Max
	}

	public delegate bool UrlClickEventHandler(IXUITextList iXUITextList, UrlData urlData);

	/// <summary>
	/// Invalid is 0, so a default value means no data type. Max follows the last real kind; the upper-case names after it are the same kinds under TipManager's names.
	/// </summary>
	public enum enumDataType
	{
		Invalid,

		ItemCsv,

		ItemData,

		EquipPart,

		Skill,

		Task,

		Pet,

		Mail,

		Storage,

		OthersEquipPart,

		Expedition,

		ShortCut,

		ZodiacStar,

		GuildBag,

		EQUIP,

		Holy,

		DEVIL,

		ROULETTE,

		Max,

		ITEM = ItemCsv,
		CITEMDATA = ItemData,
		BAG = EquipPart,
		SKILL = Skill,
		MAIL = Mail
	}

	/// <summary>
	/// Members are numbered 0 to 6, so eQuality_1 has the integer value 0. This offset matters when
	/// passing an int to SetQuality or SetSpriteByQuality.
	/// </summary>
	public enum enumQuality
	{
		eQuality_1,

		eQuality_2,

		eQuality_3,

		eQuality_4,

		eQuality_5,

		eQuality_6,

		eQuality_7
	}
}
