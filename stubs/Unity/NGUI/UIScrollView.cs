// Stand-in for NGUI's UIScrollView: a scrolled area; ResetPosition scrolls back to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    private Vector3? m_StartPosition;

    private void Awake()
    {
        m_StartPosition = transform.localPosition;
    }

    public void ResetPosition()
    {
        if (m_StartPosition != null)
        {
            transform.localPosition = m_StartPosition.Value;
        }
    }
}
