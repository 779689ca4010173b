/*
 * Shows a tip message and stretches the background sprite's vertical scale to the number of
 * backslash-separated segments in the text. ShowTip stores the text before making the dialog
 * visible, so it is already set when OnShow reads it.
 */
using System;
using UnityEngine;

namespace Game.UI
{
    public class DlgPlanMessageBox : DlgBase<DlgPlanMessageBox, DlgPlanMessageBoxBehaviour>
    {
         public override string fileName 
         {
             get { return "DlgPlanMessageBox.UI"; }
         }

         public override void Init()
         {
             // The base height is taken once, so later tips scale from the original size instead
             // of compounding.
             m_InitLabelHeight = uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.y;
         }

         public override void Reset()
         {

         }

         public override void RegisterEvent()
         {

         }

         protected override void OnShow()
         {
             // The segment count drives the height. For example, with a base of 100 and three
             // segments: 100 * 3 / 2.4 + 75 = 200. The label still receives the full unsplit
             // string.
             string[] splits = m_sContent.Split('\\');
             uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale = new Vector3(uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.x,
                 m_InitLabelHeight * splits.Length / 2.4f + 75.0f, uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.z);
             uiBehaviour.m_Label_Plan.SetText(m_sContent);
         }
         
         public void ShowTip(string content)
         {
             m_sContent = content;
             SetVisible(true);
         }

         private string m_sContent;
         private float m_InitLabelHeight;
    }

}
