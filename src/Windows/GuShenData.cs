using System.Collections.Generic;

/// <summary>
/// 古神装备数据
/// </summary>
public class GuShenData
{
    /// <summary>
    /// The god equipment the character wears, filled from the character's state the server sends.
    /// </summary>
    public List<GuShenEquip> EquipList = new List<GuShenEquip>();

    /// <summary>
    /// 全部古神装备的属性合计：属性id -> 数值
    /// </summary>
    public Dictionary<int, int> GetAttrDicByAll()
    {
        Dictionary<int, int> tAttrDic = new Dictionary<int, int>();
        for (int i = 0; i < EquipList.Count; i++)
        {
            GuShenEquip tEquip = EquipList[i];
            if (tEquip == null)
            {
                continue;
            }
            int nCount = System.Math.Min(tEquip.AttrIds.Count, tEquip.AttrValues.Count);
            for (int j = 0; j < nCount; j++)
            {
                int nId = tEquip.AttrIds[j];
                int nValue;
                tAttrDic.TryGetValue(nId, out nValue);
                tAttrDic[nId] = nValue + tEquip.AttrValues[j];
            }
        }
        return tAttrDic;
    }
}
