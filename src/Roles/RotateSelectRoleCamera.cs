using UnityEngine;

/// <summary>
/// 选角/创角场景的相机：远近两个机位之间的缩放 (pinch)、镜头朝向挂点、视角 (FOV)、
/// 模糊动画、泛光颜色、机位间的自动移动，以及拖拽旋转模型。
/// </summary>
public class RotateSelectRoleCamera : ComponentBase
{
    /// <summary>模糊动画播放的秒数</summary>
    public const float BlurDuration = 1.5f;
    /// <summary>自动移动到目标机位的秒数</summary>
    public const float AutoMoveDuration = 0.5f;
    /// <summary>创角时上下拖拽可调的俯仰角范围 (度)</summary>
    public const float PitchRange = 10f;
    public const float PitchSpeed = 0.2f;

    public bool IsRotateCamera = true;
    public bool IsCreateScene = false;
    public SelectRoleUILogic SelectLogic;

    private bool m_IsDrag = false;
    public bool IsDrag
    {
        get { return m_IsDrag; }
    }

    private float m_Fov = 30f;

    // 当前机位 (没有挂点时相机停在这里)
    private Vector3 m_CameraPos = Vector3.zero;
    private Quaternion m_CameraRot = Quaternion.identity;

    // 缩放范围：0 = 远机位，1 = 近机位
    private bool m_HasPinch = false;
    private Vector3 m_FarPos;
    private Vector3 m_NearPos;
    private Quaternion m_FarRot;
    private Quaternion m_NearRot;
    private float m_Pinch = 0f;

    // 创角相机的基础角度和拖拽后的俯仰角
    private float m_BaseRotateX;
    private float m_RotateX;
    private float m_RotateY;

    // 镜头朝向的挂点
    private Transform m_LookPoint;
    private bool m_FollowLookPoint;

    // 自动移动
    private bool m_AutoMove = false;
    private float m_AutoMoveStart;
    private Vector3 m_AutoFromPos;
    private Quaternion m_AutoFromRot;

    // 模糊动画
    private float m_BlurEnd = -1f;

    private static Camera MainCamera
    {
        get { return Camera.main; }
    }

    public override void Awake()
    {
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        UpdateBlurAnimation();
        if (m_AutoMove)
        {
            float t = (Time.time - m_AutoMoveStart) / AutoMoveDuration;
            if (t >= 1f)
            {
                m_AutoMove = false;
                t = 1f;
            }
            Vector3 targetPos;
            Quaternion targetRot;
            GetPinchPose(m_Pinch, out targetPos, out targetRot);
            m_CameraPos = Vector3.Lerp(m_AutoFromPos, targetPos, t);
            m_CameraRot = Quaternion.Slerp(m_AutoFromRot, targetRot, t);
            ApplyCamera();
        }
        else if (m_LookPoint != null && m_FollowLookPoint)
        {
            ApplyCamera();
        }
    }

    public void SetCaneraFOV(float fov)
    {
        // The camera stand-in does not render, so the field of view is kept here.
        m_Fov = fov;
    }

    /// <summary>
    /// Points the camera at lookPoint (null: back to the plain camera position). bFollow keeps
    /// turning to it every frame while the model moves.
    /// </summary>
    public void SetCameraState(Transform lookPoint, bool bFollow = false)
    {
        m_LookPoint = lookPoint;
        m_FollowLookPoint = lookPoint != null && bFollow;
        UpdatePos();
    }

    /// <summary>
    /// Puts the camera at a new position at once, at the far end of the pinch range.
    /// </summary>
    public void SetCameraPostion(Vector3 pos, Quaternion rot)
    {
        m_AutoMove = false;
        m_CameraPos = pos;
        m_CameraRot = rot;
        m_Pinch = 0f;
        ApplyCamera();
    }

    /// <summary>
    /// The creation camera's angles; vertical drags tilt it within PitchRange of x.
    /// </summary>
    public void SetCameraRotation(float x, float y)
    {
        m_BaseRotateX = x;
        m_RotateX = x;
        m_RotateY = y;
    }

    /// <summary>
    /// Sets the pinch range (far and near poses) and eases the camera from where it is to the pose
    /// of the current pinch amount.
    /// </summary>
    public void SetPinchPos(Vector3 farPos, Vector3 nearPos, Quaternion farRot, Quaternion nearRot)
    {
        m_HasPinch = true;
        m_FarPos = farPos;
        m_NearPos = nearPos;
        m_FarRot = farRot;
        m_NearRot = nearRot;
        StartAutoMove();
    }

    /// <summary>
    /// Zooms by delta (positive = closer); the pinch amount stays within 0..1.
    /// </summary>
    public void PinchZoom(float delta)
    {
        if (!m_HasPinch)
        {
            return;
        }
        float p = m_Pinch + delta;
        m_Pinch = p < 0f ? 0f : (p > 1f ? 1f : p);
        m_AutoMove = false;
        GetPinchPose(m_Pinch, out m_CameraPos, out m_CameraRot);
        ApplyCamera();
    }

    public void StopAutoMove()
    {
        m_AutoMove = false;
    }

    private void StartAutoMove()
    {
        Camera cam = MainCamera;
        m_AutoFromPos = cam != null ? cam.transform.localPosition : m_CameraPos;
        m_AutoFromRot = cam != null ? cam.transform.localRotation : m_CameraRot;
        m_AutoMoveStart = Time.time;
        m_AutoMove = true;
    }

    private void GetPinchPose(float pinch, out Vector3 pos, out Quaternion rot)
    {
        if (!m_HasPinch)
        {
            pos = m_CameraPos;
            rot = m_CameraRot;
            return;
        }
        pos = Vector3.Lerp(m_FarPos, m_NearPos, pinch);
        rot = Quaternion.Slerp(m_FarRot, m_NearRot, pinch);
    }

    #region 模糊动画和泛光
    /// <summary>
    /// Plays a blur animation ("" or "Nil" = none): the camera blur is on for BlurDuration seconds
    /// (the stand-in has no animation clips, so every named one lasts that long).
    /// </summary>
    public void PlayCameraBlurAnimation(string anim)
    {
        if (string.IsNullOrEmpty(anim) || anim.Equals("Nil"))
        {
            ResetCameraBlurAnimation();
            return;
        }
        m_BlurEnd = Time.time + BlurDuration;
        Shader.EnableKeyword("CAMERA_BLUR_ON");
    }

    public void ResetCameraBlurAnimation()
    {
        bool bWasPlaying = m_BlurEnd > 0f;
        m_BlurEnd = -1f;
        Shader.DisableKeyword("CAMERA_BLUR_ON");
        if (bWasPlaying && SelectLogic != null)
        {
            SelectLogic.bPlayingAnim = false;
        }
    }

    private void UpdateBlurAnimation()
    {
        if (m_BlurEnd > 0f && Time.time >= m_BlurEnd)
        {
            ResetCameraBlurAnimation();
        }
    }

    /// <summary>
    /// "RRGGBB" sets the bloom colour; other text leaves it unchanged.
    /// </summary>
    public void SetBloomColor(string color)
    {
        Color c;
        if (FittingTool.TryParseColor(color, out c))
        {
            Shader.SetGlobalColor("_BloomColor", c);
        }
    }
    #endregion

    #region 拖拽
    public void OnDragStart()
    {
        m_IsDrag = true;
        StopAutoMove();
    }

    /// <summary>
    /// Horizontal movement turns the model; in creation, vertical movement tilts the camera.
    /// </summary>
    public void OnDrag(Vector3 delta)
    {
        if (!m_IsDrag)
        {
            return;
        }
        if (SelectLogic != null)
        {
            SelectLogic.RotateModelMove(delta);
        }
        if (IsRotateCamera && m_LookPoint == null)
        {
            float x = m_RotateX - delta.y * PitchSpeed;
            float min = m_BaseRotateX - PitchRange;
            float max = m_BaseRotateX + PitchRange;
            m_RotateX = x < min ? min : (x > max ? max : x);
            m_CameraRot = Quaternion.Euler(m_RotateX, m_RotateY, 0f);
            ApplyCamera();
        }
    }

    public void OnDragEnd()
    {
        m_IsDrag = false;
    }
    #endregion

    /// <summary>
    /// Called every frame with the model shown: a look point that belonged to a model that is gone
    /// or hidden is dropped and the camera goes back to its own position; a drag left open with no
    /// model ends.
    /// </summary>
    public void TryRepairCameraState(GameObject model)
    {
        if (model == null || !model.activeInHierarchy)
        {
            m_IsDrag = false;
        }
        if (m_LookPoint == null && m_FollowLookPoint)
        {
            m_FollowLookPoint = false;
            UpdatePos();
            return;
        }
        if (m_LookPoint != null && !m_LookPoint.gameObject.activeInHierarchy)
        {
            m_LookPoint = null;
            m_FollowLookPoint = false;
            IsCreateScene = false;
            UpdatePos();
        }
    }

    /// <summary>
    /// Moves the camera to where the current state puts it.
    /// </summary>
    public void UpdatePos()
    {
        m_AutoMove = false;
        ApplyCamera();
    }

    private void ApplyCamera()
    {
        Camera cam = MainCamera;
        if (cam == null)
        {
            return;
        }
        cam.transform.localPosition = m_CameraPos;
        cam.transform.localRotation = m_CameraRot;
        if (m_LookPoint != null)
        {
            cam.transform.LookAt(m_LookPoint);
        }
    }
}
