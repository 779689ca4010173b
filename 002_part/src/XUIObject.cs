/*
 * Base of the X controls that wrap NGUI widgets. Unity's Awake, Start and Update reach the
 * controls through OnAwake, OnStart and OnUpdate; NGUI's press message reaches OnPress.
 */
using UnityEngine;

public class XUIObject : XUIObjectBase
{
    void Awake()
    {
        OnAwake();
    }

    void Start()
    {
        OnStart();
    }

    void Update()
    {
        OnUpdate();
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnUpdate()
    {
    }

    protected virtual void OnPress(bool isPressed)
    {
    }
}
