// Stand-in of NGUI: UIPopupList, a drop-down of text items. Picking an item (selection) shows it on textLabel and
// calls onSelectionChange; SetSelection changes it without the callback.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public delegate void OnSelectionChange(string item);

    public static UIPopupList current;

    public List<string> items = new List<string>();
    public UILabel textLabel;
    public OnSelectionChange onSelectionChange;

    string mSelectedItem;

    public string selection
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            SetSelection(value);
            current = this;
            if (onSelectionChange != null) onSelectionChange(mSelectedItem);
            current = null;
        }
    }

    public void SetSelection(string item)
    {
        mSelectedItem = item;
        if (textLabel != null) textLabel.text = item;
    }
}
