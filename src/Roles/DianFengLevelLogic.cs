using UnityEngine;

/// <summary>
/// 等级显示：普通等级、巅峰等级 (超过 DianFengStartLevel 的部分) 和化神等级
/// </summary>
public class DianFengLevelLogic : ComponentBase
{
    /// <summary>
    /// 等级超过它后显示巅峰图标和超出的等级
    /// </summary>
    public const int DianFengStartLevel = 300;

    /// <summary>标签在缩放 1 时的字号</summary>
    public const int BaseFontSize = 20;

    /// <summary>
    /// level 320 shows the peak icon and "20"; level 80 shows "80". bShowPrefix puts "Lv." in
    /// front. A huashenLevel above 0 shows that level instead, with the huashen icon.
    /// fontSize sets the label size.
    /// </summary>
    public void SetLevel(int level, bool bShowPrefix, int fontSize, int huashenLevel = 0)
    {
        Transform labelTran = transform.Find("Level");
        Transform dianFengTran = transform.Find("DianFeng");
        Transform huaShenTran = transform.Find("HuaShen");

        bool bHuaShen = huashenLevel > 0;
        bool bDianFeng = !bHuaShen && level > DianFengStartLevel;
        int showLevel = bHuaShen ? huashenLevel : (bDianFeng ? level - DianFengStartLevel : level);

        if (labelTran != null)
        {
            UILabel label = labelTran.GetComponent<UILabel>();
            if (label != null)
            {
                label.text = (bShowPrefix ? "Lv." : "") + showLevel;
                // The label stand-in has no font size: the size is given as the label's scale.
                float scale = fontSize > 0 ? fontSize / (float)BaseFontSize : 1f;
                label.transform.localScale = new Vector3(scale, scale, 1f);
            }
        }
        if (dianFengTran != null)
        {
            dianFengTran.gameObject.SetActive(bDianFeng);
        }
        if (huaShenTran != null)
        {
            huaShenTran.gameObject.SetActive(bHuaShen);
        }
        gameObject.SetActive(true);
    }
}
