/*
 * The first scene's object: publishes Instance (coroutines, camera defaults, UI fall-through
 * target), gives the UI manager its root and XUITool, and passes the engine's messages to
 * Game.Client. Camera values of 0 make CameraManager use its own defaults.
 */
using Game;
using Game.Common;
using UnityEngine;

public class GamePortal : MonoBehaviour
{
    public static GamePortal Instance { get; private set; }

    public float cameraAngle;
    public float cameraHeight;
    public float cameraDistance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Client.Instance.Awake();

        Transform uiRoot = new GameObject("UI Root").transform;
        GameObject uiCamera = new GameObject("Camera", typeof(Camera), typeof(UICamera));
        uiCamera.transform.parent = uiRoot;
        Singleton<UIManager>.singleton.Init(uiCamera.AddComponent<XUITool>(), uiRoot);
    }

    void Start()
    {
        Client.Instance.Start();
    }

    void Update()
    {
        Client.Instance.Update();
    }

    void FixedUpdate()
    {
        Client.Instance.FixedUpdate();
    }

    void LateUpdate()
    {
        Client.Instance.LateUpdate();
    }

    void OnApplicationPause(bool pause)
    {
        Client.Instance.OnApplicationPause(pause, false);
    }

    void OnApplicationQuit()
    {
        Client.Instance.OnApplicationQuit();
    }

    void OnMessage(string msg)
    {
        Client.Instance.OnMessage(msg);
    }
}
