using System;

namespace Game.UI
{
	/// <summary>
	/// Chat-bubble dialog. Besides visibility and refresh, it takes its pivot from a chat message
	/// and a vertical offset.
	/// </summary>
	public interface IDlgChatBubbleDynamic : IDlgDynamic
	{
		void SetPivot(global::App.Tiles.ChatMessage message);

		void SetOffsetY(int offsetY);
	}

	public interface IDlgChatDynamic : IDlgDynamic
	{
		void SetChannel(global::App.Tiles.ChatMessage message);

		bool TrySetStyle(global::Models.Usage usage);

		void SetMessage(string message);

		bool TrySetMessageStyle(string message, global::Models.Usage usage);

		void AppendMessage(string message);

		string GetChannelName(global::App.Tiles.ChatMessage message);
	}

	/// <summary>
	/// Base contract for every dynamic dialog in this namespace: query and set visibility, and
	/// refresh.
	/// </summary>
	public interface IDlgDynamic
	{
		bool IsVisible();

		void SetVisible(bool visible);

		void Refresh();
	}

	public interface IDlgJoyStick1Dynamic : IDlgDynamic
	{
		bool IsEnabled();

		void SetEnabled(bool enabled);
	}

	/// <summary>
	/// Also declares Refresh, which has the same signature as the one on IDlgDynamic, so a single
	/// implementation satisfies both.
	/// </summary>
	public interface IDlgJoyStick2Dynamic : IDlgDynamic
	{
		void RefreshShipButton();

		void RefreshShipAnimation();

		void Refresh();

		void RefreshRideButton();

		void RefreshRideTime();

		void SetFadeTime(TimeSpan fadeTime);

		void RefreshAwardNum();

		void RefreshActivityNum();

		void RefreshGuildBattleWeekendButton();

		void RefreshSkills();

		void RefreshRestoreItem();

		void SetOpacity(int opacity);

		void ShowFriendMessageButton();

		void ShowButtonD();

		void HideButtonD();

		void ShowButtonE();

		void HideButtonE();

		void ShowButtonF();

		void ToggleAutoFight();

		void UseItem();

		void TogglePKMap();

		void CollapseFunctionGroup();

		bool IsMouseIn();
	}

	/// <summary>
	/// Redeclares Refresh with the base signature.
	/// </summary>
	public interface IDlgMeDynamic : IDlgDynamic
	{
		void Initialize();

		void SetLevel(uint level);

		void RefreshCompensateButton();

		void Refresh();

		void RefreshRideButtons();

		void RefreshBuffs();

		void SetNameText(string name);

		void SetValue(int value);

		void RefreshFightPower();

		void RefreshCapsuleButton();
	}

	public interface IDlgMinimapRadarDynamic : IDlgDynamic
	{
		void SetZoomLevel(int zoomLevel);

		void SetScale(float scale);
	}

	public interface IDlgShortcutButtonDynamic : IDlgDynamic
	{
		void SetKeyCode(ulong keyCode);

		void SetSlot(uint slot);

		void SetLocked(bool locked);
	}

	public interface IDlgTipDynamic : IDlgDynamic
	{
		void SetTitle(string title);

		void SetBody(string body);

		void Show();

		void Hide();

		bool IsMouseIn();
	}

	/// <summary>
	/// Seven pivot values numbered 0 to 6.
	/// </summary>
	public enum eTipPivot
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6
	}
}
