using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEctypeRatingBehaviour : XUIPanel
{
		public IXUISprite m_Sprite_Rating;
		public IXUIGroup m_Group_S;
		public IXUIGroup m_Group_SS;
		public IXUIGroup m_Group_SSS;
		public IXUILabel m_Label_AwardExp;
		public IXUILabel m_Label_AwardExp1;
		public IXUILabel m_Label_AwardMoney;
		public IXUILabel m_Label_AwardMoney1;
		public IXUILabel m_Label_Standard;
		public IXUILabel m_Label_Standard1;
		public IXUILabel m_Label_Time;
		public IXUILabel m_Label_Time1;

        public override void Init()
        {
            base.Init();

            m_Sprite_Rating = FindUIObject("Animation/Flash_Rating/Sprite_Rating") as IXUISprite;
            if (m_Sprite_Rating == null)
            {
                UnityEngine.Debug.Log("Sprite_Rating is null!");
            }
            m_Group_S = FindUIObject("Animation/Group_S") as IXUIGroup;
            if (m_Group_S == null)
            {
                UnityEngine.Debug.Log("Group_S is null!");
            }
            m_Group_SS = FindUIObject("Animation/Group_SS") as IXUIGroup;
            if (m_Group_SS == null)
            {
                UnityEngine.Debug.Log("Group_SS is null!");
            }
            m_Group_SSS = FindUIObject("Animation/Group_SSS") as IXUIGroup;
            if (m_Group_SSS == null)
            {
                UnityEngine.Debug.Log("Group_SSS is null!");
            }
            m_Label_AwardExp = FindUIObject("Animation/List_Score/Label_AwardExp") as IXUILabel;
            if (m_Label_AwardExp == null)
            {
                UnityEngine.Debug.Log("Label_AwardExp is null!");
            }
            m_Label_AwardExp1 = FindUIObject("Animation/List_Score/Label_AwardExp1") as IXUILabel;
            if (m_Label_AwardExp1 == null)
            {
                UnityEngine.Debug.Log("Label_AwardExp1 is null!");
            }
            m_Label_AwardMoney = FindUIObject("Animation/List_Score/Label_AwardMoney") as IXUILabel;
            if (m_Label_AwardMoney == null)
            {
                UnityEngine.Debug.Log("Label_AwardMoney is null!");
            }
            m_Label_AwardMoney1 = FindUIObject("Animation/List_Score/Label_AwardMoney1") as IXUILabel;
            if (m_Label_AwardMoney1 == null)
            {
                UnityEngine.Debug.Log("Label_AwardMoney1 is null!");
            }
            m_Label_Standard = FindUIObject("Animation/List_Score/Label_Standard") as IXUILabel;
            if (m_Label_Standard == null)
            {
                UnityEngine.Debug.Log("Label_Standard is null!");
            }
            m_Label_Standard1 = FindUIObject("Animation/List_Score/Label_Standard1") as IXUILabel;
            if (m_Label_Standard1 == null)
            {
                UnityEngine.Debug.Log("Label_Standard1 is null!");
            }
            m_Label_Time = FindUIObject("Animation/List_Score/Label_Time") as IXUILabel;
            if (m_Label_Time == null)
            {
                UnityEngine.Debug.Log("Label_Time is null!");
            }
            m_Label_Time1 = FindUIObject("Animation/List_Score/Label_Time1") as IXUILabel;
            if (m_Label_Time1 == null)
            {
                UnityEngine.Debug.Log("Label_Time1 is null!");
            }
            if (ServiceLocator<UIFactory>.Instance().IsDebug())
            {
                HandleNullException();
            }
        }

        public void HandleNullException()
        {
            if (m_Sprite_Rating == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Sprite_Rating------ is null. ");
                m_Sprite_Rating = ServiceLocator<UIFactory>.Instance().CreateDummy("XUISprite") as IXUISprite;
            }
            if (m_Group_S == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Group_S------ is null. ");
                m_Group_S = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Group_SS == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Group_SS------ is null. ");
                m_Group_SS = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Group_SSS == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Group_SSS------ is null. ");
                m_Group_SSS = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Label_AwardExp == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_AwardExp------ is null. ");
                m_Label_AwardExp = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_AwardExp1 == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_AwardExp1------ is null. ");
                m_Label_AwardExp1 = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_AwardMoney == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_AwardMoney------ is null. ");
                m_Label_AwardMoney = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_AwardMoney1 == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_AwardMoney1------ is null. ");
                m_Label_AwardMoney1 = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Standard == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_Standard------ is null. ");
                m_Label_Standard = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Standard1 == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_Standard1------ is null. ");
                m_Label_Standard1 = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Time == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_Time------ is null. ");
                m_Label_Time = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Time1 == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeRating : Label_Time1------ is null. ");
                m_Label_Time1 = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }

        }
}
