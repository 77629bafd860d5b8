/*
 * Drives the main camera on the role screens from stored state: a pose, an optional look point, a
 * drag pitch and a timed blur. Setters store state and apply it through ApplyCamera. Each frame,
 * Update ends a blur whose time is up. It then either eases the pose toward the far pose after
 * SetPinchPos, or reapplies the pose while following a look point. Drags are passed to the select
 * logic and, when there is no look point, also tilt the camera.
 */
using UnityEngine;

public class RotateSelectRoleCamera : ComponentBase
{
    // The stand-in has no animation clips, so every named blur lasts this long.
    public const float BlurDuration = 1.5f;
    public const float AutoMoveDuration = 0.5f;
    // Creation: vertical drags tilt the camera within this many degrees of its base angle.
    public const float PitchRange = 10f;
    /// <summary>
    /// Degrees of pitch per unit of vertical drag, so a 20-unit drag moves the pitch by 4 degrees.
    /// </summary>
    public const float PitchSpeed = 0.2f;

    public bool IsRotateCamera = true;
    public bool IsCreateScene = false;
    public SelectRoleUILogic SelectLogic;

    private bool m_IsDrag = false;
    public bool IsDrag
    {
        get { return m_IsDrag; }
    }

    private Vector3 m_CameraPos = Vector3.zero;
    private Quaternion m_CameraRot = Quaternion.identity;
    private Vector3 m_FarPos;
    private Quaternion m_FarRot;
    private float m_BaseRotateX;
    private float m_RotateX;
    private float m_RotateY;
    private Transform m_LookPoint;
    private bool m_FollowLookPoint;
    private bool m_AutoMove = false;
    private float m_AutoMoveStart;
    private Vector3 m_AutoFromPos;
    private Quaternion m_AutoFromRot;
    /// <summary>
    /// The time the blur ends; -1 means no blur is running.
    /// </summary>
    private float m_BlurEnd = -1f;

    public override void Awake()
    {
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if (m_BlurEnd > 0f && Time.time >= m_BlurEnd)
        {
            ResetCameraBlurAnimation();
        }
        if (m_AutoMove)
        {
            // Progress runs from 0 to 1: 0.25 s after the start gives 0.5. At 1 the ease stops and
            // the pose lands exactly on the far pose.
            float t = (Time.time - m_AutoMoveStart) / AutoMoveDuration;
            if (t >= 1f)
            {
                m_AutoMove = false;
                t = 1f;
            }
            m_CameraPos = Vector3.Lerp(m_AutoFromPos, m_FarPos, t);
            m_CameraRot = Quaternion.Slerp(m_AutoFromRot, m_FarRot, t);
            ApplyCamera();
        }
        else if (m_LookPoint != null && m_FollowLookPoint)
        {
            // Reapplied every frame while following, so LookAt keeps tracking a look point that
            // moves.
            ApplyCamera();
        }
    }

    public void SetCaneraFOV(float fov)
    {
    }

    public void SetCameraState(Transform lookPoint, bool bFollow = false)
    {
        m_LookPoint = lookPoint;
        // Following needs a look point, so without one the flag is forced off.
        m_FollowLookPoint = lookPoint != null && bFollow;
        UpdatePos();
    }

    public void SetCameraPostion(Vector3 pos, Quaternion rot)
    {
        m_CameraPos = pos;
        m_CameraRot = rot;
        UpdatePos();
    }

    public void SetCameraRotation(float x, float y)
    {
        // The base angle is the centre of the drag pitch range, and setting it also resets the
        // current pitch.
        m_BaseRotateX = x;
        m_RotateX = x;
        m_RotateY = y;
    }

    // No pinch zoom here, so the camera eases to the far pose.
    public void SetPinchPos(Vector3 farPos, Vector3 nearPos, Quaternion farRot, Quaternion nearRot)
    {
        m_FarPos = farPos;
        m_FarRot = farRot;
        Camera cam = Camera.main;
        // The ease starts from where the camera is now, or from the stored pose when there is no
        // main camera.
        m_AutoFromPos = cam != null ? cam.transform.localPosition : m_CameraPos;
        m_AutoFromRot = cam != null ? cam.transform.localRotation : m_CameraRot;
        m_AutoMoveStart = Time.time;
        m_AutoMove = true;
    }

    public void StopAutoMove()
    {
        m_AutoMove = false;
    }

    public void PlayCameraBlurAnimation(string anim)
    {
        // An empty name or "Nil" turns the blur off instead of starting one.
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
        // Only a blur that was running clears the select logic's playing flag, so a reset while
        // idle leaves that flag alone.
        bool bWasPlaying = m_BlurEnd > 0f;
        m_BlurEnd = -1f;
        Shader.DisableKeyword("CAMERA_BLUR_ON");
        if (bWasPlaying && SelectLogic != null)
        {
            SelectLogic.bPlayingAnim = false;
        }
    }

    public void SetBloomColor(string color)
    {
        Color c;
        if (FittingTool.TryParseColor(color, out c))
        {
            Shader.SetGlobalColor("_BloomColor", c);
        }
    }

    public void OnDragStart()
    {
        m_IsDrag = true;
        StopAutoMove();
    }

    public void OnDrag(Vector3 delta)
    {
        // Moves that arrive without a preceding OnDragStart are ignored.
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
            // A positive delta.y lowers the pitch. With a base of 30 the pitch stays between 20
            // and 40, and the yaw keeps the value from SetCameraRotation.
            m_RotateX = Mathf.Clamp(m_RotateX - delta.y * PitchSpeed, m_BaseRotateX - PitchRange, m_BaseRotateX + PitchRange);
            m_CameraRot = Quaternion.Euler(m_RotateX, m_RotateY, 0f);
            ApplyCamera();
        }
    }

    public void OnDragEnd()
    {
        m_IsDrag = false;
    }

    public void TryRepairCameraState(GameObject model)
    {
        // A missing or inactive model ends any drag in progress.
        if (model == null || !model.activeInHierarchy)
        {
            m_IsDrag = false;
        }
        // Drops the look point when following is on without one, or when the look point's object
        // is inactive, then reapplies the pose.
        if (m_LookPoint == null ? m_FollowLookPoint : !m_LookPoint.gameObject.activeInHierarchy)
        {
            m_LookPoint = null;
            m_FollowLookPoint = false;
            UpdatePos();
        }
    }

    public void UpdatePos()
    {
        m_AutoMove = false;
        ApplyCamera();
    }

    private void ApplyCamera()
    {
        Camera cam = Camera.main;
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
