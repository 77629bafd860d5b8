/*
 * Sums attribute values over all equipment: each attribute id's total adds every value listed for
 * it, and null equipment entries are skipped.
 */
using System.Collections.Generic;

public class GuShenData
{
    public List<GuShenEquip> EquipList = new List<GuShenEquip>();

    public Dictionary<int, int> GetAttrDicByAll()
    {
        Dictionary<int, int> tAttrDic = new Dictionary<int, int>();
        foreach (GuShenEquip tEquip in EquipList)
        {
            if (tEquip == null)
            {
                continue;
            }
            // Ids and values are paired by index, and items past the shorter list are ignored.
            // Example: ids {1, 1, 2} and values {10, 5} give {1: 15}.
            int nCount = System.Math.Min(tEquip.AttrIds.Count, tEquip.AttrValues.Count);
            for (int j = 0; j < nCount; j++)
            {
                int nValue;
                // For an id not seen yet, TryGetValue leaves nValue at 0.
                tAttrDic.TryGetValue(tEquip.AttrIds[j], out nValue);
                tAttrDic[tEquip.AttrIds[j]] = nValue + tEquip.AttrValues[j];
            }
        }
        return tAttrDic;
    }
}
