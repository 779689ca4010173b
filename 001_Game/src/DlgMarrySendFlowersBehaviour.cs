/*
 * Binds the send-flowers panel's controls for DlgMarrySendFlowers: the send, cancel and max
 * buttons, a clickable Input that holds the count label, and the name and flowers labels. Init
 * finds each control by path and logs any that is missing or of the wrong type. When the UI
 * factory's CheckUIResourcesAndCode returns true, HandleNullException fills the remaining nulls
 * with factory-created controls of the matching type.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/**
 * @brief 送花界面行为类
 */
public class DlgMarrySendFlowersBehaviour : XUIPanel
{
	/**
	 * @brief 发送鲜花按钮
	 * @brief 取消按钮
	 */
	public IXUIButton m_Button_Send;
	public IXUIButton m_Button_Cancel;
	/// <summary>
	/// Clicking it sets the count to the dialog's maximum, through the same path that the
	/// number-input dialog uses.
	/// </summary>
	public IXUIButton m_ImageButton_Max;
	/// <summary>
	/// Typed as a button rather than an input field. A click opens the number-input dialog, and the
	/// chosen value is shown in its child Label_Number.
	/// </summary>
	public IXUIButton m_Input;

	//!< -赠送数量
	public IXUILabel m_Label_Number;
	
	//!< -对方名字
	public IXUILabel m_Label_Name;

    public IXUILabel m_Label_Flowers;
	
	
	
	/**
	 * @brief 初始化接口
	 * 
	 * 初始化控件
	 * 
	 * @return 无
	 */
	public override void Init()
	{
		base.Init();
        // A lookup that misses only logs a message, so one absent control does not stop the others
        // from binding.
        m_Button_Send = FindUIObject("Button_Send") as IXUIButton;
        if (null == m_Button_Send)
        {
            Debug.Log("Button_Send is null!");
        }
        m_Button_Cancel = FindUIObject("Button_Cancel") as IXUIButton;
        if (null == m_Button_Cancel)
        {
            Debug.Log("Button_Cancel is null!");
        }
        m_ImageButton_Max = FindUIObject("ImageButton_Max") as IXUIButton;
        if (null == m_ImageButton_Max)
        {
            Debug.Log("ImageButton_Max is null!");
        }
        m_Input = FindUIObject("Input") as IXUIButton;
        if (null == m_Input)
        {
            Debug.Log("Input is null!");
        }
        // The count label is found under Input. DlgMarrySendFlowers reads the number to send from
        // this label's text.
        m_Label_Number = FindUIObject("Input/Label_Number") as IXUILabel;
        if (null == m_Label_Number)
        {
            Debug.Log("Label_Number is null!");
        }
        m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
        if (null == m_Label_Name)
        {
            Debug.Log("Label_Name is null!");
        }
        m_Label_Flowers = FindUIObject("Label_Flowers") as IXUILabel;
        if (null == m_Label_Flowers)
        {
            Debug.Log("Label_Flowers is null!");
        }

        if (ServiceLocator<UIFactory>.GetInstance().CheckUIResourcesAndCode())
        {
            HandleNullException();
        }
	}

    /// <summary>
    /// Each placeholder keeps its field's interface type. m_Input is declared as a button, so it is
    /// replaced with an XUIButton and its click handler can still be registered.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Send)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarrySendFlowers : Button_Send------ is null. ");
            m_Button_Send = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIButton") as IXUIButton);
        }
        if (null == m_Button_Cancel)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarrySendFlowers : Button_Cancel------ is null. ");
            m_Button_Cancel = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIButton") as IXUIButton);
        }
        if (null == m_ImageButton_Max)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarrySendFlowers : ImageButton_Max------ is null. ");
            m_ImageButton_Max = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIButton") as IXUIButton);
        }
        if (null == m_Input)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarrySendFlowers : Input------ is null. ");
            m_Input = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIButton") as IXUIButton);
        }
        if (null == m_Label_Number)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarrySendFlowers : Label_Number------ is null. ");
            m_Label_Number = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }
        if (null == m_Label_Name)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarrySendFlowers : Label_Name------ is null. ");
            m_Label_Name = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }
        if (null == m_Label_Flowers)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarrySendFlowers : Label_Flowers------ is null. ");
            m_Label_Flowers = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }

    }
}
