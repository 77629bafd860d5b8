// Stand-in for NGUI's TweenPosition: moves its object from `from` to `to` over `duration` seconds, then disables itself.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    private float m_Factor;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    private void Update()
    {
        m_Factor = duration > 0f ? Mathf.Clamp01(m_Factor + Time.deltaTime / duration) : 1f;
        value = Vector3.Lerp(from, to, m_Factor);
        if (m_Factor >= 1f)
        {
            enabled = false;
        }
    }
}
