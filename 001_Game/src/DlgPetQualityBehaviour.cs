/*
 * Binds the pet-quality panel's named child controls to typed fields once, at Init: two pet heads,
 * ten star sprites, and two pairs of attribute and name labels. Init resolves each control by its
 * path under the panel with FindUIObject and only logs when one is missing. If the UI manager's
 * ProtectionEnabled flag is on, HandleNullException then puts a component fetched from the UI
 * manager by type name into every field still null. Nothing else in the class reads or changes the
 * fields, so Init has to have run before any code touches them.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game;

/// <summary>
/// editor generated. Do not modify please.
/// </summary>
public class DlgPetQualityBehaviour : Game.UI.UICommon.XUIPanel
{

    public IXUIButton                               m_Button_Close;
    /// <summary>
    /// Each head has a sprite and a picture node under its own PetHead01 or PetHead02 parent. The
    /// suffix 01 or 02 is shared with the matching Text, Attribute and Name fields.
    /// </summary>
    public IXUISprite                               m_Sprite_PetHead01;
    public IXUISprite                               m_Sprite_PetHead02;
    /// <summary>
    /// The ten stars are split into two rows of five: 01 to 05 under Group_Star01 and 06 to 10
    /// under Group_Star02. Moving a star between rows means changing its path in Init as well.
    /// </summary>
    public IXUISprite                               m_Sprite_Star01;
    public IXUISprite                               m_Sprite_Star02;
    public IXUISprite                               m_Sprite_Star03;
    public IXUISprite                               m_Sprite_Star04;
    public IXUISprite                               m_Sprite_Star05;
    public IXUISprite                               m_Sprite_Star06;
    public IXUISprite                               m_Sprite_Star07;
    public IXUISprite                               m_Sprite_Star08;
    public IXUISprite                               m_Sprite_Star09;
    public IXUISprite                               m_Sprite_Star10;
    /// <summary>
    /// Despite the Text prefix these are typed as IXUIPicture, and Init casts to that interface, so
    /// a node carrying some other component would cast to null.
    /// </summary>
    public IXUIPicture                              m_Text_PetHead01;
    public IXUIPicture                              m_Text_PetHead02;
    /// <summary>
    /// All four labels sit under one Group_Attribute node and are each found by full path.
    /// </summary>
    public IXUILabel                                m_Label_Attribute01;
    public IXUILabel                                m_Label_Attribute02;
    public IXUILabel                                m_Label_Name01;
    public IXUILabel                                m_Label_Name02;

    public override void Init()
    {
        // Base panel setup runs before the first lookup.
        base.Init();
        // A null here means either no node at that path or a node whose component doesn't
        // implement the cast interface. Init logs the name and keeps going, so one missing control
        // leaves only its own field null.
        m_Button_Close                      = FindUIObject("Button_Close") as IXUIButton;
        if(m_Button_Close == null)
        {
        	Debug.Log("Button_Close" + " is null!");
        }
        m_Sprite_PetHead01                  = FindUIObject("PetHead/PetHead01/Sprite_PetHead01") as IXUISprite;
        if(m_Sprite_PetHead01 == null)
        {
        	Debug.Log("Sprite_PetHead01" + " is null!");
        }
        m_Sprite_PetHead02                  = FindUIObject("PetHead/PetHead02/Sprite_PetHead02") as IXUISprite;
        if(m_Sprite_PetHead02 == null)
        {
        	Debug.Log("Sprite_PetHead02" + " is null!");
        }
        // Star paths differ only in group and number, so a renamed node in the layout shows up
        // here as one logged name rather than as a failure.
        m_Sprite_Star01                     = FindUIObject("Group_Star01/Sprite_Star01") as IXUISprite;
        if(m_Sprite_Star01 == null)
        {
        	Debug.Log("Sprite_Star01" + " is null!");
        }
        m_Sprite_Star02                     = FindUIObject("Group_Star01/Sprite_Star02") as IXUISprite;
        if(m_Sprite_Star02 == null)
        {
        	Debug.Log("Sprite_Star02" + " is null!");
        }
        m_Sprite_Star03                     = FindUIObject("Group_Star01/Sprite_Star03") as IXUISprite;
        if(m_Sprite_Star03 == null)
        {
        	Debug.Log("Sprite_Star03" + " is null!");
        }
        m_Sprite_Star04                     = FindUIObject("Group_Star01/Sprite_Star04") as IXUISprite;
        if(m_Sprite_Star04 == null)
        {
        	Debug.Log("Sprite_Star04" + " is null!");
        }
        m_Sprite_Star05                     = FindUIObject("Group_Star01/Sprite_Star05") as IXUISprite;
        if(m_Sprite_Star05 == null)
        {
        	Debug.Log("Sprite_Star05" + " is null!");
        }
        // From the sixth star on, the lookup switches to the second group node.
        m_Sprite_Star06                     = FindUIObject("Group_Star02/Sprite_Star06") as IXUISprite;
        if(m_Sprite_Star06 == null)
        {
        	Debug.Log("Sprite_Star06" + " is null!");
        }
        m_Sprite_Star07                     = FindUIObject("Group_Star02/Sprite_Star07") as IXUISprite;
        if(m_Sprite_Star07 == null)
        {
        	Debug.Log("Sprite_Star07" + " is null!");
        }
        m_Sprite_Star08                     = FindUIObject("Group_Star02/Sprite_Star08") as IXUISprite;
        if(m_Sprite_Star08 == null)
        {
        	Debug.Log("Sprite_Star08" + " is null!");
        }
        m_Sprite_Star09                     = FindUIObject("Group_Star02/Sprite_Star09") as IXUISprite;
        if(m_Sprite_Star09 == null)
        {
        	Debug.Log("Sprite_Star09" + " is null!");
        }
        m_Sprite_Star10                     = FindUIObject("Group_Star02/Sprite_Star10") as IXUISprite;
        if(m_Sprite_Star10 == null)
        {
        	Debug.Log("Sprite_Star10" + " is null!");
        }
        // The head pictures are looked up after the stars, so the order of lookups follows the
        // field list rather than the node tree.
        m_Text_PetHead01                    = FindUIObject("PetHead/PetHead01/Text_PetHead01") as IXUIPicture;
        if(m_Text_PetHead01 == null)
        {
        	Debug.Log("Text_PetHead01" + " is null!");
        }
        m_Text_PetHead02                    = FindUIObject("PetHead/PetHead02/Text_PetHead02") as IXUIPicture;
        if(m_Text_PetHead02 == null)
        {
        	Debug.Log("Text_PetHead02" + " is null!");
        }
        m_Label_Attribute01                 = FindUIObject("Group_Attribute/Label_Attribute01") as IXUILabel;
        if(m_Label_Attribute01 == null)
        {
        	Debug.Log("Label_Attribute01" + " is null!");
        }
        m_Label_Attribute02                 = FindUIObject("Group_Attribute/Label_Attribute02") as IXUILabel;
        if(m_Label_Attribute02 == null)
        {
        	Debug.Log("Label_Attribute02" + " is null!");
        }
        m_Label_Name01                      = FindUIObject("Group_Attribute/Label_Name01") as IXUILabel;
        if(m_Label_Name01 == null)
        {
        	Debug.Log("Label_Name01" + " is null!");
        }
        m_Label_Name02                      = FindUIObject("Group_Attribute/Label_Name02") as IXUILabel;
        if(m_Label_Name02 == null)
        {
        	Debug.Log("Label_Name02" + " is null!");
        }
        // With the flag off, missing fields stay null and any later member call on one throws
        // NullReferenceException; with it on, HandleNullException fills them.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Visits all nineteen fields, each independently, and logs a warning with the dialog name and
    /// control name before filling a null field. The value comes from GetComponent on the UI
    /// manager with the component type name, so every missing sprite, for instance, gets the result
    /// of the same XUISprite call.
    /// </summary>
    public void HandleNullException()
    {
        if(m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Button_Close" + "------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Sprite_PetHead01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_PetHead01" + "------ is null. ");
            // Head sprites and star sprites use the same XUISprite type name, since all of them
            // are IXUISprite fields.
            m_Sprite_PetHead01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_PetHead02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_PetHead02" + "------ is null. ");
            m_Sprite_PetHead02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        // Stars are checked in order from 01 to 10, and each missing one is warned about and
        // filled separately.
        if(m_Sprite_Star01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star01" + "------ is null. ");
            m_Sprite_Star01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star02" + "------ is null. ");
            m_Sprite_Star02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star03" + "------ is null. ");
            m_Sprite_Star03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star04 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star04" + "------ is null. ");
            m_Sprite_Star04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star05 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star05" + "------ is null. ");
            m_Sprite_Star05 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star06 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star06" + "------ is null. ");
            m_Sprite_Star06 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star07 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star07" + "------ is null. ");
            m_Sprite_Star07 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star08 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star08" + "------ is null. ");
            m_Sprite_Star08 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star09 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star09" + "------ is null. ");
            m_Sprite_Star09 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Star10 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Sprite_Star10" + "------ is null. ");
            m_Sprite_Star10 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Text_PetHead01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Text_PetHead01" + "------ is null. ");
            // Picture fields take the XUIPicture type name; any other type name would cast to null
            // here because the field is an IXUIPicture.
            m_Text_PetHead01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }

        if(m_Text_PetHead02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Text_PetHead02" + "------ is null. ");
            m_Text_PetHead02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }

        if(m_Label_Attribute01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Label_Attribute01" + "------ is null. ");
            // Labels take XUILabel. A field that is still null after this line means the UI
            // manager returned nothing that casts to IXUILabel.
            m_Label_Attribute01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_Attribute02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Label_Attribute02" + "------ is null. ");
            m_Label_Attribute02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_Name01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Label_Name01" + "------ is null. ");
            m_Label_Name01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_Name02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPetQuality" + " : " + "Label_Name02" + "------ is null. ");
            m_Label_Name02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }

}
