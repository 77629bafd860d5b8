/*
 * Activates three effects, each placed at its anchor: the first at selfObj, the second at aniObj
 * and the third at targetObj. A null effect is skipped. A null anchor keeps the effect's position
 * but still activates it.
 */
using UnityEngine;

namespace u3dEngine
{
    public class PillarLogicHelper
    {
        public void Init(GameObject effect1, GameObject effect2, GameObject effect3, GameObject aniObj, GameObject selfObj, GameObject targetObj)
        {
            Place(effect1, selfObj);
            Place(effect2, aniObj);
            Place(effect3, targetObj);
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
