// Stand-in of NGUI: UIInput, a text field. It keeps its text (shown on its label), takes typed characters through the
// OnInput message while selected, and on Enter calls onSubmit and lets the selection go; a typed change sends the
// OnInputChanged message.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate void OnSubmit(string inputString);

    public static UIInput current;

    public UILabel label;
    public int maxChars = 0;
    public OnSubmit onSubmit;

    string mText = "";
    bool mSelected = false;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            if (label != null) label.text = mText;
        }
    }

    void OnSelect(bool isSelected)
    {
        mSelected = isSelected && enabled;
    }

    void OnInput(string input)
    {
        if (!mSelected || !enabled || string.IsNullOrEmpty(input)) return;
        string before = mText;
        bool submit = false;
        foreach (char c in input)
        {
            if (c == '\b')
            {
                if (mText.Length > 0) mText = mText.Substring(0, mText.Length - 1);
            }
            else if (c == '\r' || c == '\n')
            {
                submit = true;
                break;
            }
            else if (c >= ' ' && (maxChars <= 0 || mText.Length < maxChars))
            {
                mText += c;
            }
        }
        if (mText != before)
        {
            text = mText;
            SendMessage("OnInputChanged", SendMessageOptions.DontRequireReceiver);
        }
        if (submit) Submit();
    }

    void Submit()
    {
        current = this;
        if (onSubmit != null) onSubmit(mText);
        current = null;
        if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
    }
}
