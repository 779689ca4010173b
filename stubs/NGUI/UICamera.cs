// Stand-in of NGUI: UICamera, the UI event sender. There is no raycast: the Host names the object under the
// pointer (ProcessTouch, ProcessDrag) and the events go out in NGUI's order as Unity messages, each copied to
// genericEventHandler; each frame the characters typed go to the selected object as OnInput.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public Camera pressedCam;
        public GameObject current;
        public GameObject pressed;
        public float clickTime = 0f;
    }

    public static Camera currentCamera;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -1;
    public static GameObject hoveredObject;
    public static GameObject fallThrough;
    public static GameObject genericEventHandler;
    // Set by a handler that consumed the current press; the copies to genericEventHandler stop until the next press.
    public static bool bEventProcessed;

    public static MouseOrTouch[] mMouse = new MouseOrTouch[] { new MouseOrTouch(), new MouseOrTouch(), new MouseOrTouch() };
    public static Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();

    static GameObject mSel;

    public static GameObject selectedObject
    {
        get { return mSel; }
        set
        {
            if (mSel == value) return;
            if (mSel != null) Notify(mSel, "OnSelect", false);
            mSel = value;
            if (mSel != null) Notify(mSel, "OnSelect", true);
        }
    }

    public static bool inputHasFocus
    {
        get { return mSel != null && mSel.activeInHierarchy && mSel.GetComponent<UIInput>() != null; }
    }

    // A release further than this (pixels) from the press is a drag, not a click.
    const float mouseClickThreshold = 10f;

    void Awake()
    {
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
    }

    // The typed characters go to the selected object (UIInput takes them; Enter submits).
    void Update()
    {
        if (mSel == null) return;
        string input = Input.inputString;
        if (input.Length > 0) Notify(mSel, "OnInput", input);
    }

    // Hit of the UI camera's ray through a screen position (the physics stand-in decides what it hits).
    public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
    {
        Camera cam = currentCamera != null ? currentCamera : Camera.main;
        if (cam == null) return false;
        return Physics.Raycast(cam.ScreenPointToRay(inPos), out hit);
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        if (!bEventProcessed && genericEventHandler != null && genericEventHandler != go)
            genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    // One step of the mouse pointer over go (fallThrough when null): moving onto an object sends OnHover; press sends
    // OnPress(true) and selects; release sends OnPress(false), then OnClick (and OnDoubleClick within 0.25 s) when still
    // over the pressed object and not dragged away, and the pointer leaves (lifted, as a finger is).
    public static void ProcessTouch(GameObject go, bool pressed, bool unpressed)
    {
        MouseOrTouch touch = mMouse[0];
        currentTouch = touch;
        currentTouchID = -1;
        touch.current = go != null ? go : fallThrough;
        Hover(touch.current);
        if (pressed)
        {
            bEventProcessed = false;
            touch.pressed = touch.current;
            touch.pressedCam = currentCamera;
            touch.totalDelta = Vector2.zero;
            Notify(touch.pressed, "OnPress", true);
            selectedObject = touch.pressed;
        }
        if (unpressed && touch.pressed != null)
        {
            Notify(touch.pressed, "OnPress", false);
            if (touch.pressed == touch.current && touch.totalDelta.magnitude < mouseClickThreshold)
            {
                float time = Time.realtimeSinceStartup;
                Notify(touch.pressed, "OnClick", null);
                if (touch.clickTime + 0.25f > time) Notify(touch.pressed, "OnDoubleClick", null);
                touch.clickTime = time;
            }
            touch.pressed = null;
            touch.current = null;
            Hover(null);
        }
        currentTouch = null;
    }

    static void Hover(GameObject go)
    {
        if (hoveredObject == go) return;
        if (hoveredObject != null) Notify(hoveredObject, "OnHover", false);
        hoveredObject = go;
        if (hoveredObject != null) Notify(hoveredObject, "OnHover", true);
    }

    // The pressed object is dragged by delta (screen pixels).
    public static void ProcessDrag(Vector2 delta)
    {
        MouseOrTouch touch = mMouse[0];
        if (touch.pressed == null) return;
        currentTouch = touch;
        touch.delta = delta;
        touch.totalDelta += delta;
        touch.pos += delta;
        Notify(touch.pressed, "OnDrag", delta);
        currentTouch = null;
    }
}
