using UnityEngine;
using Games.LogicObj;

/// <summary>
/// Watches whether the main player stands near the king's statue, where worship is offered.
/// </summary>
public class CheckDistanceKingMoBai
{
    /// <summary>
    /// Worship is offered within this distance of the statue.
    /// </summary>
    public const float MoBaiDistance = 5.0f;

    /// <summary>
    /// Where the statue stands in the running scene; set by the scene's king logic.
    /// </summary>
    public Vector3 KingPos;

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
        float dx = pos.x - KingPos.x;
        float dz = pos.z - KingPos.z;
        m_bNear = dx * dx + dz * dz <= MoBaiDistance * MoBaiDistance;
    }
}
