using UnityEngine;
using Games.LogicObj;

/// <summary>
/// Watches whether the main player stands near a martial-soul (wu hun) altar.
/// </summary>
public class WuHunCheckDistance
{
    public const float CheckDistance = 5.0f;

    /// <summary>
    /// Where the altar stands in the running scene; set by the scene's altar logic.
    /// </summary>
    public Vector3 AltarPos;

    private bool m_bNear = false;

    public bool IsNear
    {
        get { return m_bNear; }
    }

    public void Init()
    {
        m_bNear = false;
    }

    public void Update()
    {
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer == null || mainPlayer.ObjTransform == null)
        {
            m_bNear = false;
            return;
        }
        Vector3 pos = mainPlayer.ObjTransform.position;
        float dx = pos.x - AltarPos.x;
        float dz = pos.z - AltarPos.z;
        m_bNear = dx * dx + dz * dz <= CheckDistance * CheckDistance;
    }
}
