using System.Collections.Generic;

/// <summary>
/// 宝石镶嵌数据：角色身上每颗已镶嵌宝石的等级
/// </summary>
public class InlayData
{
    /// <summary>
    /// Level of each inlaid gem, filled from the character's state the server sends.
    /// </summary>
    public List<int> GemLevels = new List<int>();

    /// <summary>
    /// 宝石共振总等级：所有已镶嵌宝石等级之和
    /// </summary>
    public int GetGongZhenAllLevel()
    {
        int nSum = 0;
        for (int i = 0; i < GemLevels.Count; i++)
        {
            if (GemLevels[i] > 0)
            {
                nSum += GemLevels[i];
            }
        }
        return nSum;
    }
}
