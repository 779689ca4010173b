/*
 * Binds the blue-diamond panel's three buttons, five labels and three background sprites by path
 * from the loaded layout. Init looks up each control in field order, and no lookup depends on
 * another. Every null result is logged, whether the path is missing or the object there has the
 * wrong control type. When the UI factory's CkAuto returns true, HandleNullException fills each
 * remaining null field with a factory-made control of the matching kind. When CkAuto is false,
 * missing fields stay null, and any code using them has to allow for that.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;


public class DlgVipBlueDiamondBehaviour : XUIPanel
{

    /// <summary>
    /// Set by Init from the layout, or by HandleNullException from the factory. Nothing else in
    /// this class assigns them.
    /// </summary>
    public IXUIButton m_Button_Get_Once;
    public IXUIButton m_Button_Buy;
    public IXUIButton m_Button_Get;
    public IXUILabel m_Label_Price;
    public IXUILabel m_Label_tip;
    public IXUILabel m_Label_Buy_BlueDiamond;
    public IXUILabel m_Label_Get_BlueDiamond;
    public IXUILabel m_Label_MyBlueDiamond;
    public IXUISprite m_Sprite_BG01;
    public IXUISprite m_Sprite_BG03;
    public IXUISprite m_Sprite_BG02;

	public override void Init()
    {
        base.Init();

        // Button_Get_Once and Label_MyBlueDiamond sit at the panel root. The other controls are
        // looked up under Daily_Award.
        m_Button_Get_Once = (FindUIObject("Button_Get_Once") as IXUIButton);
        if (m_Button_Get_Once == null) 
        { 
            Debug.Log("Button_Get_Once is null!");
        }
        m_Button_Buy = (FindUIObject("Daily_Award/Button_Buy") as IXUIButton);
        if (m_Button_Buy == null) 
        { 
            Debug.Log("Button_Buy is null!");
        }
        m_Button_Get = (FindUIObject("Daily_Award/Button_Get") as IXUIButton);
        if (m_Button_Get == null) 
        { 
            Debug.Log("Button_Get is null!");
        }
        // This path begins with the buy button's own path, Daily_Award/Button_Buy. If that
        // button's path changes, this string must change too, or the price label is lost while the
        // button is still found.
        m_Label_Price = (FindUIObject("Daily_Award/Button_Buy/Label_Price") as IXUILabel);
        if (m_Label_Price == null) 
        { 
            Debug.Log("Label_Price is null!");
        }
        m_Label_tip = (FindUIObject("Daily_Award/Label_tip") as IXUILabel);
        if (m_Label_tip == null) 
        { 
            Debug.Log("Label_tip is null!");
        }
        m_Label_Buy_BlueDiamond = (FindUIObject("Daily_Award/Label_Buy_BlueDiamond") as IXUILabel);
        if (m_Label_Buy_BlueDiamond == null) 
        { 
            Debug.Log("Label_Buy_BlueDiamond is null!");
        }
        m_Label_Get_BlueDiamond = (FindUIObject("Daily_Award/Label_Get_BlueDiamond") as IXUILabel);
        if (m_Label_Get_BlueDiamond == null) 
        { 
            Debug.Log("Label_Get_BlueDiamond is null!");
        }
        m_Label_MyBlueDiamond = (FindUIObject("Label_MyBlueDiamond") as IXUILabel);
        if (m_Label_MyBlueDiamond == null) 
        { 
            Debug.Log("Label_MyBlueDiamond is null!");
        }
        // The three sprites share the Daily_Award/Group_Multiple prefix. Fields and lookups run
        // BG01, BG03, BG02, and each is independent, so that order has no effect.
        m_Sprite_BG01 = (FindUIObject("Daily_Award/Group_Multiple/Sprite_BG01") as IXUISprite);
        if (m_Sprite_BG01 == null) 
        { 
            Debug.Log("Sprite_BG01 is null!");
        }
        m_Sprite_BG03 = (FindUIObject("Daily_Award/Group_Multiple/Sprite_BG03") as IXUISprite);
        if (m_Sprite_BG03 == null) 
        { 
            Debug.Log("Sprite_BG03 is null!");
        }
        m_Sprite_BG02 = (FindUIObject("Daily_Award/Group_Multiple/Sprite_BG02") as IXUISprite);
        if (m_Sprite_BG02 == null) 
        { 
            Debug.Log("Sprite_BG02 is null!");
        }

		// The fallback runs only after all eleven lookups, so it handles every miss in one pass.
		// It runs only when CkAuto returns true.
		if (ServiceLocator<UIFactory>.Instance().CkAuto ())
			HandleNullException ();
    }

	/// <summary>
	/// Each check only fills a field that is still null, so controls found in the layout are never
	/// overwritten. The warning text names the panel and the control, which ties the problem to the
	/// layout.
	/// </summary>
	public void HandleNullException()
	{
        if (m_Button_Get_Once == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Button_Get_Once------ is null. ");
			// The control kind is passed by name. The as-cast means a factory result of another
			// kind still leaves the field null.
			m_Button_Get_Once = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_Button_Buy == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Button_Buy------ is null. ");
			m_Button_Buy = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_Button_Get == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Button_Get------ is null. ");
			m_Button_Get = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_Label_Price == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Label_Price------ is null. ");
			m_Label_Price = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Label_tip == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Label_tip------ is null. ");
			m_Label_tip = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Label_Buy_BlueDiamond == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Label_Buy_BlueDiamond------ is null. ");
			m_Label_Buy_BlueDiamond = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Label_Get_BlueDiamond == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Label_Get_BlueDiamond------ is null. ");
			m_Label_Get_BlueDiamond = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Label_MyBlueDiamond == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Label_MyBlueDiamond------ is null. ");
			m_Label_MyBlueDiamond = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Sprite_BG01 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Sprite_BG01------ is null. ");
			// Sprites use the XUISprite kind. Buttons and labels above use XUIButton and XUILabel,
			// and each must match its field's interface for the cast to succeed.
			m_Sprite_BG01 = ServiceLocator<UIFactory>.Instance().CreateControl("XUISprite") as IXUISprite;
		}
        if (m_Sprite_BG03 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Sprite_BG03------ is null. ");
			m_Sprite_BG03 = ServiceLocator<UIFactory>.Instance().CreateControl("XUISprite") as IXUISprite;
		}
        if (m_Sprite_BG02 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBlueDiamond : Sprite_BG02------ is null. ");
			m_Sprite_BG02 = ServiceLocator<UIFactory>.Instance().CreateControl("XUISprite") as IXUISprite;
		}

	}

}
