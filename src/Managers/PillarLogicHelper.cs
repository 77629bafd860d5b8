using UnityEngine;

namespace u3dEngine
{
    /// <summary>
    /// The pillar skill show: a start effect at the caster, a pillar effect on the animated
    /// pillar, and an end effect at the target.
    /// </summary>
    public class PillarLogicHelper
    {
        private GameObject m_StartEffect;
        private GameObject m_PillarEffect;
        private GameObject m_EndEffect;

        public void Init(GameObject effect1, GameObject effect2, GameObject effect3, GameObject aniObj, GameObject selfObj, GameObject targetObj)
        {
            m_StartEffect = effect1;
            m_PillarEffect = effect2;
            m_EndEffect = effect3;
            Place(m_StartEffect, selfObj);
            Place(m_PillarEffect, aniObj);
            Place(m_EndEffect, targetObj);
        }

        private static void Place(GameObject effect, GameObject at)
        {
            if (effect == null)
            {
                return;
            }
            if (at != null)
            {
                effect.transform.position = at.transform.position;
            }
            effect.SetActive(true);
        }
    }
}
