/*
 * Component that moves its object in a straight line from start to end over FlyTime seconds, then
 * destroys the object. InitEffect registers it with GameManager so that Update runs each frame.
 */
using UnityEngine;

public class MoBaiEffectItem : ComponentBase
{
    public const float FlyTime = 1.0f;

    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private float m_fElapsed = 0.0f;
    private bool m_bFlying = false;

    public void InitEffect(Vector3 start, Vector3 end, int kingObjId, int type)
    {
        m_StartPos = start;
        m_EndPos = end;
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
        // Example: 0.25 s elapsed gives t = 0.25, a quarter of the way. Once FlyTime has passed, t
        // is clamped to 1.
        float t = m_fElapsed >= FlyTime ? 1.0f : m_fElapsed / FlyTime;
        gameObject.transform.position = Vector3.Lerp(m_StartPos, m_EndPos, t);
        if (t >= 1.0f)
        {
            m_bFlying = false;
            // Left for a timer: GameManager's index loop would skip the next component.
            TimerManager.Inst.AddTimer(0f, 0f, 1, false, o => GameManager.gameManager.RemoveComponentBase(this), null);
            Object.Destroy(gameObject);
        }
    }
}
