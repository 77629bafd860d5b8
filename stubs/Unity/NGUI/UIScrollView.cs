// Stand-in for NGUI's UIScrollView: a scrolled area; ResetPosition scrolls back to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    private bool m_HasStart;
    private Vector3 m_StartPosition;

    private void Awake()
    {
        m_StartPosition = transform.localPosition;
        m_HasStart = true;
    }

    public void ResetPosition()
    {
        if (m_HasStart)
        {
            transform.localPosition = m_StartPosition;
        }
    }
}
