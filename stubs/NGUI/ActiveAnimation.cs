// Stand-in of NGUI: ActiveAnimation, which plays an Animation forward or in reverse and calls onFinish when it stops.
// The direction is the caller's enum (Reverse = -1, Toggle = 0, Forward = 1); with no animation output it does not change the result.
using System;
using UnityEngine;

public class ActiveAnimation : MonoBehaviour
{
    public EventHandler onFinished;

    Animation mAnim;
    bool mPlaying;

    public static ActiveAnimation Play(Animation anim, Enum direction, EventHandler onFinish)
    {
        if (anim == null) return null;
        ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
        if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
        aa.mAnim = anim;
        aa.onFinished = onFinish;
        aa.mPlaying = true;
        aa.enabled = true;
        anim.Play();
        return aa;
    }

    void Update()
    {
        if (!mPlaying || (mAnim != null && mAnim.isPlaying)) return;
        mPlaying = false;
        EventHandler callback = onFinished;
        onFinished = null;
        if (callback != null) callback(this, EventArgs.Empty);
    }
}
