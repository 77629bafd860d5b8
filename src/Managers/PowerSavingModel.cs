using UnityEngine;

namespace Games.Engine
{
    /// <summary>
    /// Power saving: after the scene's wait time (FB_SceneClass.WaitMoment) of idling the game
    /// counts as idle; a new scene starts the wait again.
    /// </summary>
    public class PowerSavingModel : MonoBehaviour
    {
        private float m_fSceneWaitTime = 0.0f;
        private float m_fIdle = 0.0f;
        private bool m_bSaving = false;

        /// <summary>
        /// Idle seconds before saving starts; 0 = never.
        /// </summary>
        public float SceneWaitTime
        {
            get { return m_fSceneWaitTime; }
            set
            {
                m_fSceneWaitTime = value;
                m_fIdle = 0.0f;
                m_bSaving = false;
            }
        }

        public bool IsSaving
        {
            get { return m_bSaving; }
        }

        void Update()
        {
            m_fIdle += Time.deltaTime;
            if (!m_bSaving && m_fSceneWaitTime > 0.0f && m_fIdle >= m_fSceneWaitTime)
            {
                m_bSaving = true;
            }
        }
    }
}
