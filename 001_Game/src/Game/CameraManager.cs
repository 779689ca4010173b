/*
 * Drives the scene camera by moving a hidden pivot object and keeping the camera parented to it at
 * a local offset. Init reads defaults from GamePortal and the main camera, and SetMapParams
 * applies a per-map settings string on top of reset defaults and then calls Setup. Each LateUpdate
 * places the pivot in three steps: a base x from the player, the story, or a fixed look-at point,
 * chosen by Mode; then y, z and x bounds from SceneManager; then the offset from
 * CameraShakeManager. Setup and SetupDistance run only when their dirty flags are set, so the full
 * camera rebuild happens only after a reset or a map change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Game.Common;
using JaldeLio;
using JaldeLio.Table;
using Game.Rule;
using Game.UI;
using Game.UI.UIMessageTip;
using Game.Logic.ActivityBuff;
using Game.Logic;
using log4net;

namespace Game
{
    /// <summary>
    /// Singleton with a private constructor, so one pivot object exists, created when the class is
    /// first used.
    /// </summary>
    sealed class CameraManager
    {
        public const float DefaultFixedDeltaTime = 0.033f;
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(CameraManager));

        public enum CameraMode
        {
            ThirdPerson,
            FirstPerson,
            StoryMotion,
        }

        static readonly CameraManager m_Instance = new CameraManager();
        /// <summary>
        /// AngleXMin is the pivot pitch at DistanceMin. The camera's own pitch runs from 350 to 360
        /// degrees, which Unity reads as -10 to 0.
        /// </summary>
        const float AngleXMin = 15;
        const float CameraAngleXMin = 350;
        const float CameraAngleXMax = 360;

        Camera m_Camera;
        /// <summary>
        /// The camera is parented to this pivot, and LateUpdate moves the pivot rather than the
        /// camera. The field initializer creates it when the singleton is constructed.
        /// </summary>
        GameObject m_CameraAssistPoint = new GameObject("CameraController");
        /// <summary>
        /// Fixed point used by FirstPerson mode and as the pivot's start position in Setup. The
        /// posx, posy and posz map settings set it, and Reset zeroes it.
        /// </summary>
        Vector3 m_LookAt = new Vector3(0f, 0.0f, 0.0f);
        int m_DefaultMode = 0;
        float m_DefaultAngleX = 0f;
        float m_DefaultAngleY = 0f;
        float m_DefaultOffset = 0f;
        float m_DefaultHeight = 0f;
        float m_DefaultDistance = 0f;
        float m_DefaultFov = 45f;
        float m_DefaultFar = 50f;
        /// <summary>
        /// Packed 0xRRGGBB. Setup divides each byte by 255, so 0x336699 gives 0.2, 0.4 and 0.6 with
        /// alpha 1, and 0 gives black.
        /// </summary>
        uint m_DefaultColor = 0;
        float m_DefaultDistanceMin = 2.5f;
        float m_DefaultDistanceMax = 6f;
        float m_CurrentDistance = 0;                        // 当前摄像机的值
        float m_OrthographicSize = 3;                       // 2D显示的大小
        float m_DefaultOrthographicSize = 3.84f;

        bool m_IsOrthographic = false;
        /// <summary>
        /// Reset sets this and Setup clears it. While it is set, LateUpdate performs the full
        /// rebuild.
        /// </summary>
        bool m_NeedSetupCamera = true;
        /// <summary>
        /// Set whenever the Distance setter accepts a value, and cleared by SetupDistance.
        /// </summary>
        bool m_NeedSetupDistance = false;

        /// <summary>
        /// Maps hex text to its parsed value for GetHexInString. Entries are added and never
        /// removed.
        /// </summary>
        System.Collections.Generic.Dictionary<string, uint> m_MapHexString = new System.Collections.Generic.Dictionary<string, uint>();
        //lod计算时可能会反复更改摄像机，
        public bool PauseUpdate { get; set; }            //暂停摄像机逻辑直至归一

        /// <summary>
        /// Pivot x as left by the last LateUpdate, with shake included.
        /// </summary>
        public float CameraX
        {
            get { return m_CameraAssistPoint.gameObject.transform.position.x; }
        }

        /// <summary>
        /// The camera's own pitch relative to the pivot, derived from Distance within the 350 to
        /// 360 range.
        /// </summary>
        float CameraAngleX { set; get; }

        #region property
        /// <summary>
        /// Holds a CameraMode as an int. Values outside 0 to 2 match no case in GetCameraBasicPos,
        /// so the pivot keeps its previous x.
        /// </summary>
        public int Mode
        {
            get;
            set;
        }
        public float AngleX
        {
            get;
            private set;
        }
        public float AngleY
        {
            get;
            private set;
        }
        public float Offset
        {
            get;
            private set;
        }
        public float Height
        {
            get;
            private set;
        }
        public float DistanceMin
        {
            get;
            private set;
        }
        public float DistanceMax
        {
            get;
            private set;
        }
        /// <summary>
        /// Pivot pitch reached at DistanceMax. The map's anglex key sets this value, not AngleX
        /// directly.
        /// </summary>
        public float AngleXMax
        {
            get;
            private set;
        }
        /// <summary>
        /// Distance chosen by the player. SetMapParams uses it when it falls inside the map's
        /// range; otherwise it clamps the map distance instead.
        /// </summary>
        public float PlayerSetDistance
        {
            get;
            set;
        }
        public float Distance
        {
            get { return m_CurrentDistance; }
            // Values outside [DistanceMin, DistanceMax] are ignored, leaving the distance and both
            // angles unchanged. Accepted values interpolate linearly: with min 2.5, max 6 and
            // AngleXMax 45, a distance of 4.25 gives AngleX 30 and CameraAngleX 355, while 6 gives
            // 45 and 360.
            set
            {
                if (value >= DistanceMin && value <= DistanceMax)
                {
                    m_CurrentDistance = value;              // 设置变量
                    // Equal min and max would divide by zero, so the maximum angles are used
                    // instead.
                    if (DistanceMax > DistanceMin)
                    {
                        AngleX = (AngleXMax - AngleXMin) / (DistanceMax - DistanceMin)
                            * (m_CurrentDistance - DistanceMin) + AngleXMin;
                        CameraAngleX = (CameraAngleXMax - CameraAngleXMin) / (DistanceMax - DistanceMin)
                            * (m_CurrentDistance - DistanceMin) + CameraAngleXMin;
                    }
                    else
                    {
                        AngleX = AngleXMax;
                        CameraAngleX = CameraAngleXMax;
                    }
                    // SetupDistance applies the new distance in the next LateUpdate.
                    m_NeedSetupDistance = true;
                }
            }
        }
        public float Fov
        {
            get;
            private set;
        }
        public float Far
        {
            get;
            private set;
        }
        public uint Background
        {
            get;
            private set;
        }
        #endregion

        public static CameraManager Instance
        {
            get { return m_Instance; }
        }

        private CameraManager()
        {
            PauseUpdate = false;
        }

        /// <summary>
        /// Calls the Unity method named OnMessage on the camera object. Before Init the camera is
        /// null and nothing happens.
        /// </summary>
        public void SendMessage(string msg)
        {
            if (m_Camera != null)
                m_Camera.gameObject.SendMessage("OnMessage", msg);
        }

        /// <summary>
        /// 初始化Camera参数
        /// </summary>
        public void Init()
        {
            // Must run before LateUpdate or Setup, because both dereference m_Camera.
            m_Camera = Camera.mainCamera;
            m_DefaultAngleX = GamePortal.Instance.cameraAngle;
            m_DefaultHeight = GamePortal.Instance.cameraHeight;
            m_DefaultDistance = GamePortal.Instance.cameraDistance;
            m_DefaultFov = m_Camera.fieldOfView;
            m_DefaultFar = m_Camera.farClipPlane;

            //策划可能没配摄像机的初始角度和距离，保留默认值
            if (m_DefaultAngleX <= 0 || 0 == m_DefaultDistance)
            {
                m_DefaultAngleX = 45.0f;
                m_DefaultHeight = 0.3f;
                m_DefaultDistance = 6;
            }
            // Keeps the pivot alive across scene loads.
            GameObject.DontDestroyOnLoad(m_CameraAssistPoint.transform.gameObject);
            Reset();
            m_Log.InfoFormat("Init Camera");
        }

        public void Release()
        {
            // Afterwards the pivot is null and nothing here recreates it, so LateUpdate, Setup and
            // CameraX can no longer be used.
            GameObject.Destroy(m_CameraAssistPoint);
            m_CameraAssistPoint = null;
        }

        /// <summary>
        /// The range and AngleXMax are assigned before Distance because the Distance setter checks
        /// against them and interpolates from them. A default distance outside the 2.5 to 6 range
        /// is ignored by the setter, so the previous distance stays.
        /// </summary>
        public void Reset()
        {
            Mode = m_DefaultMode;
            DistanceMin = m_DefaultDistanceMin;
            DistanceMax = m_DefaultDistanceMax;
            AngleXMax = m_DefaultAngleX;
            AngleY = m_DefaultAngleY;
            Offset = m_DefaultOffset;
            Height = m_DefaultHeight;
            Distance = m_DefaultDistance;
            Fov = m_DefaultFov;
            Far = m_DefaultFar;
            Background = m_DefaultColor;
            m_LookAt.x = m_LookAt.y = m_LookAt.z = 0.0f;
            m_IsOrthographic = false;
            m_OrthographicSize = m_DefaultOrthographicSize;
            // Makes the next LateUpdate rebuild the camera from these values.
            m_NeedSetupCamera = true;
        }

        public void Update()
        {
        }

        public void LateUpdate()
        {
            // While paused, the pivot and the camera stay exactly where they are.
            if (PauseUpdate)
                return;
            // The order matters. The scene step overwrites y and z and clamps the base x, and the
            // shake is added afterwards so the clamp cannot cancel it.
            GetCameraBasicPos();
            GetCameraPosByScene();
            GetCameraPosByShake();

            if (m_NeedSetupCamera)
            {
                Setup();
            }

            if (m_NeedSetupDistance)
            {
                SetupDistance();
            }
        }

        /// <summary>
        /// Only x comes from the player or the story, with y and z zeroed. GetCameraPosByScene
        /// later replaces y and z, also for FirstPerson's m_LookAt.
        /// </summary>
        public void GetCameraBasicPos()
        {
            switch ((CameraMode)Mode)
            {
                case CameraMode.ThirdPerson:
                    {
                        Vector3 pos = new Vector3(0.0f, 0.0f, 0.0f);
                        // Uses the live object's transform when it exists and falls back to the
                        // role's stored position otherwise.
                        if (null != PlayerRole.Instance.Object)
                        {
                            pos.x = PlayerRole.Instance.Object.transform.position.x;
                        }
                        else
                        {
                            pos.x = PlayerRole.Instance.Pos.x;
                        }

                        m_CameraAssistPoint.transform.position = pos;
                    }
                    break;
                case CameraMode.FirstPerson:
                    {
                        m_CameraAssistPoint.transform.position = m_LookAt;
                    }
                    break;
                case CameraMode.StoryMotion:
                    {
                        Vector3 pos = new Vector3(0.0f, 0.0f, 0.0f);
                        pos.x = StoryManager.Instance.GetCameraX();
                        m_CameraAssistPoint.transform.position = pos;
                    }
                    break;
            }
        }

        public void GetCameraPosByShake()
        {
            //摄像机震动偏移位置
            Vector3 cameraPos = m_CameraAssistPoint.transform.position;
            Vector3 cameraOffset = CameraShakeManager.Instance.GetOffset();
            // Horizontal shake moves along the pivot's right axis, so it follows the yaw from
            // AngleY. Vertical shake is added in world y.
            cameraPos += Vector3.Normalize(m_CameraAssistPoint.transform.right) * cameraOffset.x;
            cameraPos.y += cameraOffset.y;

            m_CameraAssistPoint.transform.position = cameraPos;

            //不考虑z轴偏移
        }

        public void GetCameraPosByScene()
        {
            //锁定摄像机相对位置(只改变摄像机跟随的x轴，y,z轴由场景配置控制)
            Vector3 newPos = m_CameraAssistPoint.transform.position;
            newPos.z = SceneManager.Instance.SceneZForCamera;
            newPos.y = SceneManager.Instance.m_currSurfaceHeight;
            // Clamps x into the scene's camera bounds. If the minimum exceeded the maximum, the
            // maximum check would run last and win.
            if (newPos.x < SceneManager.Instance.SceneMinXForCamera)
            {
                newPos.x = SceneManager.Instance.SceneMinXForCamera;
            }
            if (newPos.x > SceneManager.Instance.SceneMaxXForCamera)
            {
                newPos.x = SceneManager.Instance.SceneMaxXForCamera;
            }

            m_CameraAssistPoint.transform.position = newPos;
        }

        /// <summary>
        /// Full rebuild: reparents the camera to the pivot and places it at (Offset, Height,
        /// -Distance) in pivot space. That puts it behind the pivot along its forward axis, pitched
        /// by AngleX and yawed by AngleY.
        /// </summary>
        public void Setup()
        {
            m_NeedSetupCamera = false;
            // The pivot starts at m_LookAt, and the next LateUpdate replaces this with the mode's
            // position.
            m_CameraAssistPoint.transform.position = m_LookAt;
            m_CameraAssistPoint.transform.localEulerAngles = new Vector3(AngleX, AngleY, 0f);
            m_Camera.transform.parent = m_CameraAssistPoint.transform;
            m_Camera.transform.localPosition = new Vector3(Offset, Height, -Distance);
            m_Camera.transform.localEulerAngles = Vector3.zero;
            m_Camera.fieldOfView = Fov;
            m_Camera.farClipPlane = Far;
            // Reset turns orthographic off, so it stays on only while the current map asks for it.
            if (m_IsOrthographic)
            {
                m_Camera.orthographic = true;
                m_Camera.orthographicSize = m_OrthographicSize;
            }
            else
            {
                m_Camera.orthographic = false;
            }
            // Note: make sure build platform uint8 R  G  B
            m_Camera.backgroundColor = new Color((Background >> 16 & 0x00FF) / 255f, (Background >> 8 & 0x00FF) / 255f, (Background & 0x00FF) / 255f, 1.0f);
            // Replaces the zero rotation set above with the pitch derived from distance.
            m_Camera.transform.localEulerAngles = new Vector3(CameraAngleX, 0, 0);
        }

        /// <summary>
        /// Lighter update for distance changes that reapplies only the angles and local position.
        /// The parent, FOV, clip plane and background stay as Setup left them.
        /// </summary>
        private void SetupDistance()
        {
            m_NeedSetupDistance = false;
            m_CameraAssistPoint.transform.localEulerAngles = new Vector3(AngleX, AngleY, 0f);
            m_Camera.transform.localPosition = new Vector3(Offset, Height, -Distance);
            m_Camera.transform.localEulerAngles = new Vector3(CameraAngleX, 0, 0);
        }

        /// <summary>
        /// Settings are case-insensitive key=value tokens separated by ';', for example 'mode=1;
        /// distance=5; background=336699'. Each token is tested against every key. Null or empty
        /// text only restores the defaults.
        /// </summary>
        public void SetMapParams(string settings)
        {
            // Starting from defaults means keys absent from this map don't keep the previous map's
            // values.
            Reset();
            try
            {
                if (settings != null && settings.Length > 0)
                {
                    string lower = settings.ToLower();
                    string[] tokens = lower.Split(';');
                    // The distance is held locally and applied after the loop, once the min and
                    // max from the same string are known, whatever the key order.
                    float distance = Distance;
                    foreach (string item in tokens)
                    {
                        string param = item.Trim();
                        float value = 0f;
                        uint color = 0;
                        if (GetValueInString(param, "mode=", ref value))
                        {
                            // Rounds to the nearest integer: 1.6 gives 2 and 0.4 gives 0.
                            Mode = (int)(value + 0.5f);
                        }
                        if (GetValueInString(param, "anglex=", ref value))
                        {
                            AngleXMax = value;
                        }
                        if (GetValueInString(param, "angley=", ref value))
                        {
                            AngleY = value;
                        }
                        if (GetValueInString(param, "offset=", ref value))
                        {
                            Offset = value;
                        }
                        if (GetValueInString(param, "height=", ref value))
                        {
                            Height = value;
                        }
                        if (GetValueInString(param, "distance=", ref value))
                        {
                            distance = value;
                        }
                        if (GetValueInString(param, "distancemin=", ref value))
                        {
                            DistanceMin = value;
                        }
                        if (GetValueInString(param, "distancemax=", ref value))
                        {
                            DistanceMax = value;
                        }
                        if (GetValueInString(param, "fov=", ref value))
                        {
                            Fov = value;
                        }
                        if (GetValueInString(param, "far=", ref value))
                        {
                            Far = value;
                        }
                        if (GetHexInString(param, "background=", ref color))
                        {
                            Background = color;
                        }
                        if (GetValueInString(param, "posx=", ref value))
                        {
                            m_LookAt.x = value;
                        }
                        if (GetValueInString(param, "posy=", ref value))
                        {
                            m_LookAt.y = value;
                        }
                        if (GetValueInString(param, "posz=", ref value))
                        {
                            m_LookAt.z = value;
                        }
                        if (GetValueInString(param, "orthographic=", ref value))
                        {
                            if (value > 0.0f)
                            {
                                m_IsOrthographic = true;
                            }
                        }
                        if (GetValueInString(param, "orthographicsize=", ref value))
                        {
                            m_OrthographicSize = value;
                        }
                    }
                    // Keeps the player's distance when it fits this map; otherwise the map
                    // distance is clamped, so a map distance of 8 with a max of 6 gives 6.
                    // PlayerSetDistance starts at 0, outside any positive range, and the setter
                    // then recomputes both pitches using the new AngleXMax.
                    if (PlayerSetDistance < DistanceMin || PlayerSetDistance > DistanceMax)
                    {
                        Distance = Mathf.Clamp(distance, DistanceMin, DistanceMax);
                    }
                    else
                    {
                        Distance = PlayerSetDistance;
                    }
                }
            }
            catch (Exception ex)
            {
                string strLog = string.Format("CameraManager SetMapParams Exception: {0} \nCamera params are wrong, please call designer(张三) to fix it!!!", ex.ToString());
                MyDebuger.LogError(strLog);
                m_Log.Error(strLog);
            }

            // Runs after success, after a parse exception, and for empty settings. On an
            // exception, tokens processed before the bad one keep their values.
            Setup();
        }

        /// <summary>
        /// Finds the key anywhere in src and parses all the text after it as an invariant-culture
        /// float, so '4.5' parses the same under any system locale. Extra trailing text makes
        /// float.Parse throw, and SetMapParams catches that.
        /// </summary>
        private bool GetValueInString(string src, string trim, ref float value)
        {
            if (src != null && trim != null)
            {
                int index = src.IndexOf(trim);
                if (index >= 0)
                {
                    value = float.Parse(src.Substring(index + trim.Length), CultureInfo.InvariantCulture);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the text after the key as base 16, so 'ff8000' gives 16744448. Results are cached
        /// by text so repeated map loads skip the conversion. Invalid hex throws before anything is
        /// cached.
        /// </summary>
        public bool GetHexInString(string src, string trim, ref uint value)
        {
            if (src != null && trim != null)
            {
                int index = src.IndexOf(trim);
                if (index >= 0)
                {
                    string str = src.Substring(index + trim.Length);
                    // 取出缓存
                    if (m_MapHexString.TryGetValue(str, out value))
                        return true;
                    // 存储
                    value = Convert.ToUInt32(str, 16);
                    m_MapHexString[str] = value;
                    return true;
                }
            }
            return false;
        }
    }
}
