// Stand-in of NGUI: UISpriteAnimation, which steps the sprite on its object through a list of frame names.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public bool loop = true;
    public List<string> frames = new List<string>();

    UISprite mSprite;
    float mDelta = 0f;
    int mIndex = 0;
    bool mActive = true;

    void Start() { mSprite = GetComponent<UISprite>(); }

    void Update()
    {
        if (!mActive || frames.Count < 2 || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (rate < mDelta)
        {
            mDelta -= rate;
            if (++mIndex >= frames.Count)
            {
                mIndex = 0;
                mActive = loop;
            }
            if (mActive && mSprite != null) mSprite.spriteName = frames[mIndex];
        }
    }

    public void Reset()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite != null && frames.Count > 0) mSprite.spriteName = frames[mIndex];
    }
}
