/*
 * Binds the fatigue-purchase panel's labels, buttons and checkboxes to public fields. Init
 * searches the panel's own transform for each child by a path under Group_OK. Only when the child
 * exists does it fetch the component by type name and cast it to the field's interface, and each
 * field still null is logged. In debug mode HandleNullException then replaces every null field
 * with a factory-created control, so DlgPetStarFatigueBuy can set texts and read checkboxes on a
 * real object.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

public class DlgPetStarFatigueBuyBehaviour : Game.UI.UICommon.XUIPanel {	
	public Game.UI.UICommon.IXUILabel m_Label_CostOne;
	public Game.UI.UICommon.IXUILabel m_Label_Tip;
	public Game.UI.UICommon.IXUILabel m_Label_CostAll;
	public Game.UI.UICommon.IXUIButton m_Button_Ok;
	public Game.UI.UICommon.IXUIButton m_Button_Cancel;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_All;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_One;

    public override void Init()
    {
        base.Init();

		// FindChild is called twice, once to test and once to fetch. The test keeps GetComponent
		// from being called on a null transform, which would throw.
		if( null != transform.FindChild("Group_OK/Label_CostOne") )
		{
			// GetComponent by string name returns null if the child has no XUILabel component. The
			// as cast returns null if that component does not implement IXUILabel, and both cases
			// end in the null log below.
			m_Label_CostOne = transform.FindChild("Group_OK/Label_CostOne").GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		// This check runs whether or not the child was found, so it reports missing children,
		// missing components and wrong types alike.
		if( m_Label_CostOne == null )
		{
			Debug.Log( "Label_CostOne is null!" );
		}
		if( null != transform.FindChild("Group_OK/Label_Tip") )
		{
			m_Label_Tip = transform.FindChild("Group_OK/Label_Tip").GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Tip == null )
		{
			Debug.Log( "Label_Tip is null!" );
		}
		if( null != transform.FindChild("Group_OK/Label_CostAll") )
		{
			m_Label_CostAll = transform.FindChild("Group_OK/Label_CostAll").GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_CostAll == null )
		{
			Debug.Log( "Label_CostAll is null!" );
		}
		if( null != transform.FindChild("Group_OK/Button_Ok") )
		{
			m_Button_Ok = transform.FindChild("Group_OK/Button_Ok").GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Ok == null )
		{
			Debug.Log( "Button_Ok is null!" );
		}
		if( null != transform.FindChild("Group_OK/Button_Cancel") )
		{
			m_Button_Cancel = transform.FindChild("Group_OK/Button_Cancel").GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Cancel == null )
		{
			Debug.Log( "Button_Cancel is null!" );
		}
		if( null != transform.FindChild("Group_OK/Checkbox_All") )
		{
			m_Checkbox_All = transform.FindChild("Group_OK/Checkbox_All").GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if( m_Checkbox_All == null )
		{
			Debug.Log( "Checkbox_All is null!" );
		}
		if( null != transform.FindChild("Group_OK/Checkbox_One") )
		{
			m_Checkbox_One = transform.FindChild("Group_OK/Checkbox_One").GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if( m_Checkbox_One == null )
		{
			Debug.Log( "Checkbox_One is null!" );
		}
		// m_Label_Tip is the only field here that DlgPetStarFatigueBuy does not use; every other
		// field it reads or drives directly.
		if( ServiceLocator<UIFactory>.Instance().IsDebugMode() )
		{
			HandleNullException();
		}
    }
	
	// This is used to handle UI resource and code mismatch exception
	public void HandleNullException()
	{
		// Only null fields are filled, so controls bound in Init are kept and repeated calls leave
		// them unchanged.
		if( m_Label_CostOne == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStarFatigueBuy : Label_CostOne------ is null. " );
			m_Label_CostOne = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Tip == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStarFatigueBuy : Label_Tip------ is null. " );
			m_Label_Tip = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_CostAll == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStarFatigueBuy : Label_CostAll------ is null. " );
			m_Label_CostAll = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Button_Ok == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStarFatigueBuy : Button_Ok------ is null. " );
			m_Button_Ok = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Cancel == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStarFatigueBuy : Button_Cancel------ is null. " );
			m_Button_Cancel = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Checkbox_All == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStarFatigueBuy : Checkbox_All------ is null. " );
			// Checkbox placeholders use the XUICheckBox type name, the same string Init passes to
			// GetComponent. The bChecked value a placeholder reports decides which feed channel,
			// if any, Ok requests.
			m_Checkbox_All = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if( m_Checkbox_One == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStarFatigueBuy : Checkbox_One------ is null. " );
			m_Checkbox_One = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
	}
}
