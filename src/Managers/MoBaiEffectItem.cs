using UnityEngine;

/// <summary>
/// The worship effect flying from a player to the king (GameManager.KingMoBaiEffect): it starts
/// at the player's chest, moves to the king's head in FlyTime seconds, then goes away.
/// </summary>
public class MoBaiEffectItem : ComponentBase
{
    public const float FlyTime = 1.0f;

    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private int m_KingObjId = -1;
    private int m_Type = 0;
    private float m_fElapsed = 0.0f;
    private bool m_bFlying = false;

    public int KingObjId
    {
        get { return m_KingObjId; }
    }

    public int MoBaiType
    {
        get { return m_Type; }
    }

    public Vector3 StartPos
    {
        get { return m_StartPos; }
    }

    public Vector3 EndPos
    {
        get { return m_EndPos; }
    }

    public void InitEffect(Vector3 start, Vector3 end, int kingObjId, int type)
    {
        m_StartPos = start;
        m_EndPos = end;
        m_KingObjId = kingObjId;
        m_Type = type;
        m_fElapsed = 0.0f;
        m_bFlying = true;
        gameObject.transform.position = start;
        gameObject.SetActive(true);
        GameManager.gameManager.AddComponentBase(this);
    }

    public override void Update()
    {
        if (!m_bFlying)
        {
            return;
        }
        m_fElapsed += Time.deltaTime;
        float t = m_fElapsed >= FlyTime ? 1.0f : m_fElapsed / FlyTime;
        gameObject.transform.position = new Vector3(
            m_StartPos.x + (m_EndPos.x - m_StartPos.x) * t,
            m_StartPos.y + (m_EndPos.y - m_StartPos.y) * t,
            m_StartPos.z + (m_EndPos.z - m_StartPos.z) * t);
        if (t >= 1.0f)
        {
            m_bFlying = false;
            GameManager.gameManager.RemoveComponentBase(this);
            Object.Destroy(gameObject);
        }
    }
}
