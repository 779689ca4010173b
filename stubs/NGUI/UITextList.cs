// Stand-in of NGUI: UITextList, a scrolling list of text lines (at most maxEntries) shown on textLabel.
// Add continues the last line, AddLine starts a new one.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public float maxWidth = 0f;
    public int maxEntries = 50;

    List<string> mLines = new List<string>();
    int mScroll = 0;

    public void Clear()
    {
        mLines.Clear();
        mScroll = 0;
        UpdateVisibleText();
    }

    public void Add(string text)
    {
        if (mLines.Count == 0) AddLine(text);
        else
        {
            mLines[mLines.Count - 1] += text;
            UpdateVisibleText();
        }
    }

    public void AddLine(string text)
    {
        mLines.Add(text ?? "");
        while (maxEntries > 0 && mLines.Count > maxEntries) mLines.RemoveAt(0);
        UpdateVisibleText();
    }

    // Back to the first line.
    public void ResetScroll()
    {
        mScroll = 0;
        UpdateVisibleText();
    }

    // Mouse wheel: scrolls by three lines a notch.
    void OnScroll(float val)
    {
        mScroll -= Mathf.RoundToInt(val * 3f);
        UpdateVisibleText();
    }

    void UpdateVisibleText()
    {
        mScroll = Mathf.Clamp(mScroll, 0, Mathf.Max(0, mLines.Count - 1));
        if (textLabel != null)
            textLabel.text = string.Join("\n", mLines.GetRange(mScroll, mLines.Count - mScroll));
    }
}
