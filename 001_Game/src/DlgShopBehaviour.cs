/*
 * Binds a shop dialog panel to its interface elements by looking each one up under a path relative
 * to the panel and storing it in a public field. Init runs the base panel setup, then sixteen
 * lookups in a fixed order, logging a message for each lookup that yields null. After every
 * lookup, Init asks the UIFactory service for a flag and, when it is true, calls
 * HandleNullException, which fills each still-null field with a factory-made object and logs a
 * warning. When that flag is false, a missing element stays null, so code reading these fields
 * must allow for that.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

public class DlgShopBehaviour : XUIPanel
{
    #region xui members
    /// <summary>
    /// Each field is set only by Init or HandleNullException; a lookup that finds an object of
    /// another type also leaves the field null, because of the as cast.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    public IXUIButton m_Button_BuyGold;
    public IXUIButton m_Button_Shop;
    /// <summary>
    /// Groups hold the two item panels; their paths are the parents of the normal and special item
    /// lists below.
    /// </summary>
    public IXUIGroup  m_Group_ItemNormal;
    public IXUIGroup  m_Group_ItemSpecial;
    /// <summary>
    /// ItemListNormal and ItemListSpecial sit under Panel_ItemList inside their own group, while
    /// ItemList_Hot and List_Title sit in separate groups.
    /// </summary>
    public IXUIList   m_ItemListNormal;
    public IXUIList   m_ItemList_Hot;
    public IXUIList   m_List_Title;
    public IXUIList   m_ItemListSpecial;
    /// <summary>
    /// Label_Page shares Group_Page with the left and right buttons; the two gold labels sit in
    /// separate subgroups of Group_Money.
    /// </summary>
    public IXUILabel  m_Label_Page;
    public IXUILabel  m_Label_OwnGold;
    public IXUILabel  m_Label_OwnBundingGold;
    /// <summary>
    /// Texture_Ruby is in the same Group_OwnGold subgroup as Label_OwnGold.
    /// </summary>
    public IXUIPicture m_Texture_Ruby;
    public IXUIPicture m_Texture_Preview;
    #endregion

    // Use this for initialization
    #region xui functions
    public override void Init()
    {
        // The base setup runs first, before any FindUIObject call.
        base.Init();
        // A missing element is only logged here, and the lookups carry on, so one bad path never
        // stops the others from being bound.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
         if (m_Button_Close == null)
         {
             Debug.Log("Button_Close is null!");
         }
        // Slash-separated paths name nested children, so Group_Page/Button_Left only resolves if
        // Button_Left is under Group_Page.
        m_Button_Left = FindUIObject("Group_Page/Button_Left") as IXUIButton;
         if (m_Button_Left == null)
         {
             Debug.Log("Button_Left is null!");
         }
        m_Button_Right = FindUIObject("Group_Page/Button_Right") as IXUIButton;
         if (m_Button_Right == null)
         {
             Debug.Log("Button_Right is null!");
         }
        m_Button_BuyGold = FindUIObject("Button_BuyGold") as IXUIButton;
         if (m_Button_BuyGold == null)
         {
             Debug.Log("Button_BuyGold is null!");
         }
        m_Button_Shop = FindUIObject("Button_Shop") as IXUIButton;
         if (m_Button_Shop == null)
         {
             Debug.Log("Button_Shop is null!");
         }
        m_Group_ItemNormal = FindUIObject("Group_ItemNormal") as IXUIGroup;
         if (m_Group_ItemNormal == null)
         {
             Debug.Log("Group_ItemNormal is null!");
         }
        m_Group_ItemSpecial = FindUIObject("Group_ItemSpecial") as IXUIGroup;
         if (m_Group_ItemSpecial == null)
         {
             Debug.Log("Group_ItemSpecial is null!");
         }
        // This path goes three levels down; renaming Group_ItemNormal in the layout breaks both
        // this lookup and the one for m_Group_ItemNormal.
        m_ItemListNormal = FindUIObject("Group_ItemNormal/Panel_ItemList/ItemListNormal") as IXUIList;
         if (m_ItemListNormal == null)
         {
             Debug.Log("ItemListNormal is null!");
         }
        m_ItemList_Hot = FindUIObject("Group_Hot/ItemList_Hot") as IXUIList;
         if (m_ItemList_Hot == null)
         {
             Debug.Log("ItemList_Hot is null!");
         }
        m_List_Title = FindUIObject("Group_Title/List_Title") as IXUIList;
         if (m_List_Title == null)
         {
             Debug.Log("List_Title is null!");
         }
        m_ItemListSpecial = FindUIObject("Group_ItemSpecial/Panel_ItemList/ItemListSpecial") as IXUIList;
         if (m_ItemListSpecial == null)
         {
             Debug.Log("ItemListSpecial is null!");
         }
        m_Label_Page = FindUIObject("Group_Page/Label_Page") as IXUILabel;
         if (m_Label_Page == null)
         {
             Debug.Log("Label_Page is null!");
         }
        m_Label_OwnGold = FindUIObject("Group_Money/Group_OwnGold/Label_OwnGold") as IXUILabel;
         if (m_Label_OwnGold == null)
         {
             Debug.Log("Label_OwnGold is null!");
         }
        m_Label_OwnBundingGold = FindUIObject("Group_Money/Group_BundingGold/Label_OwnBundingGold") as IXUILabel;
         if (m_Label_OwnBundingGold == null)
         {
             Debug.Log("Label_OwnBundingGold is null!");
         }
        // Texture_Ruby and Label_OwnGold share the Group_Money/Group_OwnGold prefix.
        m_Texture_Ruby = FindUIObject("Group_Money/Group_OwnGold/Texture_Ruby") as IXUIPicture;
         if (m_Texture_Ruby == null)
         {
             Debug.Log("Texture_Ruby is null!");
         }
        // Texture_Preview is looked up at the top level of the panel, with no group prefix.
        m_Texture_Preview = FindUIObject("Texture_Preview") as IXUIPicture;
         if (m_Texture_Preview == null)
         {
             Debug.Log("Texture_Preview is null!");
         }
        // This runs after all sixteen lookups, so HandleNullException sees the final result of
        // every one; when the call returns false, null fields stay null.
        if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled()) HandleNullException();
    }
    #endregion

    /// <summary>
    /// Checks the fields in the same order Init binds them and replaces only those still null, so a
    /// found element is never overwritten. Calling it again does nothing for fields that are
    /// already set.
    /// </summary>
    public void HandleNullException()
    {
        // Each check logs a warning naming the dialog and the element before replacing it.
        if(m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Button_Close------ is null. ");
            // The factory builds an object from a type-name string; the string must match the
            // field's interface, as XUIButton does for IXUIButton here, or the as cast leaves the
            // field null.
            m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Button_Left------ is null. ");
            m_Button_Left = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Button_Right------ is null. ");
            m_Button_Right = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_BuyGold == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Button_BuyGold------ is null. ");
            m_Button_BuyGold = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Shop == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Button_Shop------ is null. ");
            m_Button_Shop = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if(m_Group_ItemNormal == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Group_ItemNormal------ is null. ");
            // Both groups get a fresh object from their own factory call, so the two placeholders
            // are separate objects.
            m_Group_ItemNormal = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIGroup") as IXUIGroup;
        }
        if(m_Group_ItemSpecial == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Group_ItemSpecial------ is null. ");
            m_Group_ItemSpecial = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIGroup") as IXUIGroup;
        }
        if(m_ItemListNormal == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : ItemListNormal------ is null. ");
            // All four list fields use the XUIList type name.
            m_ItemListNormal = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
        if(m_ItemList_Hot == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : ItemList_Hot------ is null. ");
            m_ItemList_Hot = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
        if(m_List_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : List_Title------ is null. ");
            m_List_Title = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
        if(m_ItemListSpecial == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : ItemListSpecial------ is null. ");
            m_ItemListSpecial = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
        if(m_Label_Page == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Label_Page------ is null. ");
            // The three label fields use XUILabel, the same type name for each.
            m_Label_Page = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_OwnGold == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Label_OwnGold------ is null. ");
            m_Label_OwnGold = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_OwnBundingGold == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Label_OwnBundingGold------ is null. ");
            m_Label_OwnBundingGold = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Texture_Ruby == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Texture_Ruby------ is null. ");
            // Both picture fields use XUIPicture; Texture_Preview below follows the same pattern
            // and is the last field checked.
            m_Texture_Ruby = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
        if(m_Texture_Preview == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShop : Texture_Preview------ is null. ");
            m_Texture_Preview = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
    }
}
