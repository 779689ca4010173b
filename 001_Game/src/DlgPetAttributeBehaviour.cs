// Panel of DlgPetAttribute: its controls by name, with development-mode placeholders.
using Core;
using Platform;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
public class DlgPetAttributeBehaviour:XUIPanel
{
    public IXUIGroup m_Group_AttackType1;
    public IXUIGroup m_Group_AttackType2;
    public IXUIButton m_ImageButton_Free;
    public IXUIButton m_ImageButton_Restore;
    public IXUILabel m_Label_ATN;
    public IXUILabel m_Label_CON;
    public IXUILabel m_Label_CriticalHurt;
    public IXUILabel m_Label_DEF;
    public IXUILabel m_Label_DamageReductionToAI;
    public IXUILabel m_Label_HIT;
    public IXUILabel m_Label_HurtToAI;
    public IXUILabel m_Label_INT;
    public IXUILabel m_Label_MagicAttack;
    public IXUILabel m_Label_PER;
    public IXUILabel m_Label_PhysicsAttack;
    public IXUILabel m_Label_Power;
    public IXUILabel m_Label_RES;
    public IXUILabel m_Label_SPD;
    public IXUILabel m_Label_SPI;
    public IXUILabel m_Label_STR;
    public IXUILabel m_Label_SpellDamage;
    public IXUILabel m_Label_Star;
    public IXUILabel m_Label_StarName;
    public IXUILabel m_Label_Strength;
    public IXUILabel m_Label_StrengthName;
    public IXUIProgress m_ProgressBar_CONAptitude;
    public IXUIProgress m_ProgressBar_INTAptitude;
    public IXUIProgress m_ProgressBar_SPDAptitude;
    public IXUIProgress m_ProgressBar_SPIAptitude;
    public IXUIProgress m_ProgressBar_STRAptitude;

    public override void Init()
    {
        base.Init();
        m_Group_AttackType1 = (FindUIObject("Group_AttackType1") as IXUIGroup);
        if (m_Group_AttackType1 == null)
        {
            Debug.Log("Group_AttackType1 is null!");
        }
        m_Group_AttackType2 = (FindUIObject("Group_AttackType2") as IXUIGroup);
        if (m_Group_AttackType2 == null)
        {
            Debug.Log("Group_AttackType2 is null!");
        }
        m_ImageButton_Free = (FindUIObject("ImageButton_Free") as IXUIButton);
        if (m_ImageButton_Free == null)
        {
            Debug.Log("ImageButton_Free is null!");
        }
        m_ImageButton_Restore = (FindUIObject("ImageButton_Restore") as IXUIButton);
        if (m_ImageButton_Restore == null)
        {
            Debug.Log("ImageButton_Restore is null!");
        }
        m_Label_ATN = (FindUIObject("Label_ATN") as IXUILabel);
        if (m_Label_ATN == null)
        {
            Debug.Log("Label_ATN is null!");
        }
        m_Label_CON = (FindUIObject("Label_CON") as IXUILabel);
        if (m_Label_CON == null)
        {
            Debug.Log("Label_CON is null!");
        }
        m_Label_CriticalHurt = (FindUIObject("Label_CriticalHurt") as IXUILabel);
        if (m_Label_CriticalHurt == null)
        {
            Debug.Log("Label_CriticalHurt is null!");
        }
        m_Label_DEF = (FindUIObject("Label_DEF") as IXUILabel);
        if (m_Label_DEF == null)
        {
            Debug.Log("Label_DEF is null!");
        }
        m_Label_DamageReductionToAI = (FindUIObject("Label_DamageReductionToAI") as IXUILabel);
        if (m_Label_DamageReductionToAI == null)
        {
            Debug.Log("Label_DamageReductionToAI is null!");
        }
        m_Label_HIT = (FindUIObject("Label_HIT") as IXUILabel);
        if (m_Label_HIT == null)
        {
            Debug.Log("Label_HIT is null!");
        }
        m_Label_HurtToAI = (FindUIObject("Label_HurtToAI") as IXUILabel);
        if (m_Label_HurtToAI == null)
        {
            Debug.Log("Label_HurtToAI is null!");
        }
        m_Label_INT = (FindUIObject("Label_INT") as IXUILabel);
        if (m_Label_INT == null)
        {
            Debug.Log("Label_INT is null!");
        }
        m_Label_MagicAttack = (FindUIObject("Label_MagicAttack") as IXUILabel);
        if (m_Label_MagicAttack == null)
        {
            Debug.Log("Label_MagicAttack is null!");
        }
        m_Label_PER = (FindUIObject("Label_PER") as IXUILabel);
        if (m_Label_PER == null)
        {
            Debug.Log("Label_PER is null!");
        }
        m_Label_PhysicsAttack = (FindUIObject("Label_PhysicsAttack") as IXUILabel);
        if (m_Label_PhysicsAttack == null)
        {
            Debug.Log("Label_PhysicsAttack is null!");
        }
        m_Label_Power = (FindUIObject("Label_Power") as IXUILabel);
        if (m_Label_Power == null)
        {
            Debug.Log("Label_Power is null!");
        }
        m_Label_RES = (FindUIObject("Label_RES") as IXUILabel);
        if (m_Label_RES == null)
        {
            Debug.Log("Label_RES is null!");
        }
        m_Label_SPD = (FindUIObject("Label_SPD") as IXUILabel);
        if (m_Label_SPD == null)
        {
            Debug.Log("Label_SPD is null!");
        }
        m_Label_SPI = (FindUIObject("Label_SPI") as IXUILabel);
        if (m_Label_SPI == null)
        {
            Debug.Log("Label_SPI is null!");
        }
        m_Label_STR = (FindUIObject("Label_STR") as IXUILabel);
        if (m_Label_STR == null)
        {
            Debug.Log("Label_STR is null!");
        }
        m_Label_SpellDamage = (FindUIObject("Label_SpellDamage") as IXUILabel);
        if (m_Label_SpellDamage == null)
        {
            Debug.Log("Label_SpellDamage is null!");
        }
        m_Label_Star = (FindUIObject("Label_Star") as IXUILabel);
        if (m_Label_Star == null)
        {
            Debug.Log("Label_Star is null!");
        }
        m_Label_StarName = (FindUIObject("Label_StarName") as IXUILabel);
        if (m_Label_StarName == null)
        {
            Debug.Log("Label_StarName is null!");
        }
        m_Label_Strength = (FindUIObject("Label_Strength") as IXUILabel);
        if (m_Label_Strength == null)
        {
            Debug.Log("Label_Strength is null!");
        }
        m_Label_StrengthName = (FindUIObject("Label_StrengthName") as IXUILabel);
        if (m_Label_StrengthName == null)
        {
            Debug.Log("Label_StrengthName is null!");
        }
        m_ProgressBar_CONAptitude = (FindUIObject("ProgressBar_CONAptitude") as IXUIProgress);
        if (m_ProgressBar_CONAptitude == null)
        {
            Debug.Log("ProgressBar_CONAptitude is null!");
        }
        m_ProgressBar_INTAptitude = (FindUIObject("ProgressBar_INTAptitude") as IXUIProgress);
        if (m_ProgressBar_INTAptitude == null)
        {
            Debug.Log("ProgressBar_INTAptitude is null!");
        }
        m_ProgressBar_SPDAptitude = (FindUIObject("ProgressBar_SPDAptitude") as IXUIProgress);
        if (m_ProgressBar_SPDAptitude == null)
        {
            Debug.Log("ProgressBar_SPDAptitude is null!");
        }
        m_ProgressBar_SPIAptitude = (FindUIObject("ProgressBar_SPIAptitude") as IXUIProgress);
        if (m_ProgressBar_SPIAptitude == null)
        {
            Debug.Log("ProgressBar_SPIAptitude is null!");
        }
        m_ProgressBar_STRAptitude = (FindUIObject("ProgressBar_STRAptitude") as IXUIProgress);
        if (m_ProgressBar_STRAptitude == null)
        {
            Debug.Log("ProgressBar_STRAptitude is null!");
        }
        if (ServiceLocator<UIFactory>.Get().IsTestVersion())
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Group_AttackType1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Group_AttackType1------ is null. ");
            m_Group_AttackType1 = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIGroup") as IXUIGroup);
        }
        if (m_Group_AttackType2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Group_AttackType2------ is null. ");
            m_Group_AttackType2 = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIGroup") as IXUIGroup);
        }
        if (m_ImageButton_Free == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : ImageButton_Free------ is null. ");
            m_ImageButton_Free = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIButton") as IXUIButton);
        }
        if (m_ImageButton_Restore == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : ImageButton_Restore------ is null. ");
            m_ImageButton_Restore = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIButton") as IXUIButton);
        }
        if (m_Label_ATN == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_ATN------ is null. ");
            m_Label_ATN = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_CON == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_CON------ is null. ");
            m_Label_CON = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_CriticalHurt == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_CriticalHurt------ is null. ");
            m_Label_CriticalHurt = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_DEF == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_DEF------ is null. ");
            m_Label_DEF = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_DamageReductionToAI == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_DamageReductionToAI------ is null. ");
            m_Label_DamageReductionToAI = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_HIT == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_HIT------ is null. ");
            m_Label_HIT = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_HurtToAI == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_HurtToAI------ is null. ");
            m_Label_HurtToAI = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_INT == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_INT------ is null. ");
            m_Label_INT = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_MagicAttack == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_MagicAttack------ is null. ");
            m_Label_MagicAttack = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_PER == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_PER------ is null. ");
            m_Label_PER = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_PhysicsAttack == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_PhysicsAttack------ is null. ");
            m_Label_PhysicsAttack = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_Power == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_Power------ is null. ");
            m_Label_Power = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_RES == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_RES------ is null. ");
            m_Label_RES = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_SPD == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_SPD------ is null. ");
            m_Label_SPD = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_SPI == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_SPI------ is null. ");
            m_Label_SPI = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_STR == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_STR------ is null. ");
            m_Label_STR = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_SpellDamage == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_SpellDamage------ is null. ");
            m_Label_SpellDamage = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_Star == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_Star------ is null. ");
            m_Label_Star = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_StarName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_StarName------ is null. ");
            m_Label_StarName = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_Strength == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_Strength------ is null. ");
            m_Label_Strength = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_Label_StrengthName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : Label_StrengthName------ is null. ");
            m_Label_StrengthName = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
        }
        if (m_ProgressBar_CONAptitude == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : ProgressBar_CONAptitude------ is null. ");
            m_ProgressBar_CONAptitude = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIProgress") as IXUIProgress);
        }
        if (m_ProgressBar_INTAptitude == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : ProgressBar_INTAptitude------ is null. ");
            m_ProgressBar_INTAptitude = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIProgress") as IXUIProgress);
        }
        if (m_ProgressBar_SPDAptitude == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : ProgressBar_SPDAptitude------ is null. ");
            m_ProgressBar_SPDAptitude = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIProgress") as IXUIProgress);
        }
        if (m_ProgressBar_SPIAptitude == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : ProgressBar_SPIAptitude------ is null. ");
            m_ProgressBar_SPIAptitude = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIProgress") as IXUIProgress);
        }
        if (m_ProgressBar_STRAptitude == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetAttribute : ProgressBar_STRAptitude------ is null. ");
            m_ProgressBar_STRAptitude = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIProgress") as IXUIProgress);
        }
    }
}
