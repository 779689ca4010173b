/*
 * Binds a cancel panel's price label and two cancel buttons to child objects found by name under
 * the panel's transform. Init must run before the fields are used. A failed lookup leaves its
 * field null and logs it. Only when the UI factory allows debug level does HandleNullException
 * replace those nulls with newly created widgets, so in other builds callers must cope with null
 * fields.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;



public class DlgAuctionMoneyCancelBehaviour : XUIPanel
{
    public IXUILabel m_Label_Price;
    public IXUIButton m_ImageButton_Cancel;
    public IXUIButton m_ImageButton_ConsignCancel;



        /// <summary>
        /// Calls base.Init first, then resolves each field in its own block so the local name tran
        /// can be reused. A missing child and a child without the named component both end with a
        /// null field and a log line.
        /// </summary>
        public override void Init()
        {
            base.Init();
            {
                Transform tran = transform.FindChild("Label_Price");
                if ((null != tran))
                {
                    m_Label_Price = tran.GetComponent("XUILabel") as IXUILabel;
                } 
                if( m_Label_Price == null)
                {
                    Debug.Log("Label_Price is null!");
                }
            }
            {
                Transform tran = transform.FindChild("ImageButton_Cancel");
                if ((null != tran))
                {
                    m_ImageButton_Cancel = tran.GetComponent("XUIButton") as IXUIButton;
                } 
                if( m_ImageButton_Cancel == null)
                {
                    Debug.Log("ImageButton_Cancel is null!");
                }
            }
            {
                Transform tran = transform.FindChild("ImageButton_ConsignCancel");
                if ((null != tran))
                {
                    m_ImageButton_ConsignCancel = tran.GetComponent("XUIButton") as IXUIButton;
                } 
                if( m_ImageButton_ConsignCancel == null)
                {
                    Debug.Log("ImageButton_ConsignCancel is null!");
                }
            }

            if(ServiceLocator<UIFactory>.Get().AllowDebugLevel())
            {
                HandleNullException();
            }

        }
        
        /// <summary>
        /// Replaces every field that is still null with a factory-made widget of the matching type,
        /// so code using the fields does not hit null. These widgets are created by the factory
        /// rather than taken from the panel's children, and each replacement logs a warning naming
        /// the missing widget.
        /// </summary>
        public void HandleNullException()
        {
        
            if (m_Label_Price == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneyCancel : Label_Price------ is null. ");
                m_Label_Price = ( ServiceLocator<UIFactory>.Get().CreateXWidget("XUILabel") as IXUILabel );
            }
            if (m_ImageButton_Cancel == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneyCancel : ImageButton_Cancel------ is null. ");
                m_ImageButton_Cancel = ( ServiceLocator<UIFactory>.Get().CreateXWidget("XUIButton") as IXUIButton );
            }
            if (m_ImageButton_ConsignCancel == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneyCancel : ImageButton_ConsignCancel------ is null. ");
                m_ImageButton_ConsignCancel = ( ServiceLocator<UIFactory>.Get().CreateXWidget("XUIButton") as IXUIButton );
            }
        
        }
}
