/*
 * Shows a level on a label together with a HuaShen or DianFeng badge. A positive huashenLevel wins
 * and is shown as the level. Otherwise, levels above DianFengStartLevel show only the excess and
 * turn on the DianFeng badge.
 */
using UnityEngine;

public class DianFengLevelLogic : ComponentBase
{
    public const int DianFengStartLevel = 300;
    public const int BaseFontSize = 20;

    public void SetLevel(int level, bool bShowPrefix, int fontSize, int huashenLevel = 0)
    {
        Transform labelTran = transform.Find("Level");
        Transform dianFengTran = transform.Find("DianFeng");
        Transform huaShenTran = transform.Find("HuaShen");

        bool bHuaShen = huashenLevel > 0;
        bool bDianFeng = !bHuaShen && level > DianFengStartLevel;
        // Examples: level 305 shows 5 with DianFeng. Level 300 shows 300 with no badge.
        // huashenLevel 3 at level 350 shows 3 with HuaShen only.
        int showLevel = bHuaShen ? huashenLevel : (bDianFeng ? level - DianFengStartLevel : level);

        UILabel label = labelTran != null ? labelTran.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = (bShowPrefix ? "Lv." : "") + showLevel;
            // The label stand-in has no font size: the size is given as the label's scale.
            float scale = fontSize > 0 ? fontSize / (float)BaseFontSize : 1f;
            label.transform.localScale = new Vector3(scale, scale, 1f);
        }
        if (dianFengTran != null)
        {
            dianFengTran.gameObject.SetActive(bDianFeng);
        }
        if (huaShenTran != null)
        {
            huaShenTran.gameObject.SetActive(bHuaShen);
        }
        // The object is activated even when some of its child parts are missing.
        gameObject.SetActive(true);
    }
}
