using UnityEngine;

namespace Games.Engine
{
    /// <summary>
    /// Measures the frame rate over one-second windows and flags a slow device.
    /// </summary>
    public class FrameCheck
    {
        private const float Window = 1.0f;
        private const float LowFps = 20.0f;

        private float m_fElapsed = 0.0f;
        private int m_Frames = 0;
        private float m_fFps = 0.0f;
        private bool m_bLowFps = false;

        public float Fps
        {
            get { return m_fFps; }
        }

        public bool IsLowFps
        {
            get { return m_bLowFps; }
        }

        public void Awake()
        {
            m_fElapsed = 0.0f;
            m_Frames = 0;
            m_fFps = 0.0f;
            m_bLowFps = false;
        }

        public void Update()
        {
            m_fElapsed += Time.deltaTime;
            m_Frames++;
            if (m_fElapsed >= Window)
            {
                m_fFps = m_Frames / m_fElapsed;
                m_bLowFps = m_fFps < LowFps;
                m_fElapsed = 0.0f;
                m_Frames = 0;
            }
        }
    }
}
