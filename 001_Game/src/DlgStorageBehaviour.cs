/*
 * Binds the storage panel's widgets to public fields: close and page buttons, four function
 * buttons, two money labels, a page list and an item list. Init resolves each one by a path under
 * the panel, casts it to the expected interface and logs any miss. With the factory's logging
 * open, HandleNullException then swaps every still-null field for a factory-made placeholder and
 * logs a warning. DlgStorage registers its handlers on these fields and fills the lists, so Init
 * has to run first.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// Fields are assigned only in Init and HandleNullException.
/// </summary>
public class DlgStorageBehaviour : XUIPanel
{

	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_ImageButton_Arrange;
	public IXUIButton m_ImageButton_Lock;
	public IXUIButton m_ImageButton_Store;
	public IXUIButton m_ImageButton_Withdraw;
	public IXUILabel m_Label_MoneyLimit;
	public IXUILabel m_Label_Money;
	public IXUIList m_List_Page;
	public IXUIList m_List_Item;


	/// <summary>
	/// Lookups are independent, so a missing widget only affects its own field.
	/// </summary>
	public override void Init()
	{
		base.Init();


		m_Button_Close = FindUIObject( "Button_Close" ) as IXUIButton;
		if ( m_Button_Close == null )
		{
			UnityEngine.Debug.Log( "Button_Close is null!" );
		}



		m_Button_Left = FindUIObject( "Button_Left" ) as IXUIButton;
		if ( m_Button_Left == null )
		{
			UnityEngine.Debug.Log( "Button_Left is null!" );
		}



		m_Button_Right = FindUIObject( "Button_Right" ) as IXUIButton;
		if ( m_Button_Right == null )
		{
			UnityEngine.Debug.Log( "Button_Right is null!" );
		}



		// The four function buttons are found under a List_Function parent, so renaming or moving
		// that parent makes all four lookups fail together.
		m_ImageButton_Arrange = FindUIObject( "List_Function/ImageButton_Arrange" ) as IXUIButton;
		if ( m_ImageButton_Arrange == null )
		{
			UnityEngine.Debug.Log( "ImageButton_Arrange is null!" );
		}



		m_ImageButton_Lock = FindUIObject( "List_Function/ImageButton_Lock" ) as IXUIButton;
		if ( m_ImageButton_Lock == null )
		{
			UnityEngine.Debug.Log( "ImageButton_Lock is null!" );
		}



		m_ImageButton_Store = FindUIObject( "List_Function/ImageButton_Store" ) as IXUIButton;
		if ( m_ImageButton_Store == null )
		{
			UnityEngine.Debug.Log( "ImageButton_Store is null!" );
		}



		m_ImageButton_Withdraw = FindUIObject( "List_Function/ImageButton_Withdraw" ) as IXUIButton;
		if ( m_ImageButton_Withdraw == null )
		{
			UnityEngine.Debug.Log( "ImageButton_Withdraw is null!" );
		}



		// The limit label and the money label sit in separate Currency/Limit and Currency/Money
		// branches, so each path must name its own branch.
		m_Label_MoneyLimit = FindUIObject( "Currency/Limit/Label_MoneyLimit" ) as IXUILabel;
		if ( m_Label_MoneyLimit == null )
		{
			UnityEngine.Debug.Log( "Label_MoneyLimit is null!" );
		}



		m_Label_Money = FindUIObject( "Currency/Money/Label_Money" ) as IXUILabel;
		if ( m_Label_Money == null )
		{
			UnityEngine.Debug.Log( "Label_Money is null!" );
		}



		m_List_Page = FindUIObject( "List_Page" ) as IXUIList;
		if ( m_List_Page == null )
		{
			UnityEngine.Debug.Log( "List_Page is null!" );
		}



		// This list's slots are what DlgStorage reads by index and fills page by page.
		m_List_Item = FindUIObject( "Panel_ItemList/List_Item" ) as IXUIList;
		if ( m_List_Item == null )
		{
			UnityEngine.Debug.Log( "List_Item is null!" );
		}


		// With IsOpenLog false, the fields the lookups missed remain null after Init returns.
		if ( ServiceLocator<UIFactory>.Get().IsOpenLog() )
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Each null field gets a new widget of the matching kind from the UI factory, with a warning
	/// naming DlgStorage and the widget; fields already bound are left alone.
	/// </summary>
	public void HandleNullException()
	{
		if ( m_Button_Close == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : Button_Close------ is null. " );
			m_Button_Close = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}

		if ( m_Button_Left == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : Button_Left------ is null. " );
			m_Button_Left = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}

		if ( m_Button_Right == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : Button_Right------ is null. " );
			m_Button_Right = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}

		if ( m_ImageButton_Arrange == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : ImageButton_Arrange------ is null. " );
			// The image buttons are produced as plain XUIButton, since they are held and cast as
			// IXUIButton like the other buttons.
			m_ImageButton_Arrange = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}

		if ( m_ImageButton_Lock == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : ImageButton_Lock------ is null. " );
			m_ImageButton_Lock = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}

		if ( m_ImageButton_Store == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : ImageButton_Store------ is null. " );
			m_ImageButton_Store = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}

		if ( m_ImageButton_Withdraw == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : ImageButton_Withdraw------ is null. " );
			m_ImageButton_Withdraw = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}

		if ( m_Label_MoneyLimit == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : Label_MoneyLimit------ is null. " );
			m_Label_MoneyLimit = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_Money == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : Label_Money------ is null. " );
			m_Label_Money = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_List_Page == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : List_Page------ is null. " );
			// Both lists get an XUIList so the IXUIList cast succeeds.
			m_List_Page = ServiceLocator<UIFactory>.Get().Produce( "XUIList" ) as IXUIList;
		}

		if ( m_List_Item == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgStorage : List_Item------ is null. " );
			m_List_Item = ServiceLocator<UIFactory>.Get().Produce( "XUIList" ) as IXUIList;
		}
	}
}
