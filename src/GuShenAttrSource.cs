/*
 * Lists the summed attribute bonuses from GuShenData as label rows in a scrolling grid. Awake
 * creates the collections, binds the grid, the template and the close button, then runs Init.
 * CalcGuShenAttr adds the values from GetAttrDicByAll into nAttrDic, Init builds nSortDic in
 * display order, and one label is filled for each entry. The display order is the order of the Add
 * calls into nSortDic, read back by enumerating it.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Description：古神属性来源界面
/// </summary>
public class GuShenAttrSource : ComponentBase
{
    private GameObject m_AttrLabelGo;   //属性来源
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;

    private Dictionary<int, int> nAttrDic;       //属性
    private Dictionary<int, int> nSortDic;       //属性排序
    //装备的属性
    private List<int> m_EquipAttrIdList;
    private List<int> nKeyList;

    private GuShenData GuShenData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.GuShenData;
        }
    }

    public override void Awake()
    {
        this.InitVariables();
        this.InitInspector();
       
        this.Start();
    }

    void Start()
    {
        this.Init();
    }

    /// <summary>
    /// 初始化属性
    /// </summary>
    private void InitVariables()
    {
        nAttrDic = new Dictionary<int, int>();
        nSortDic = new Dictionary<int, int>();
        m_EquipAttrIdList = new List<int>();
        nKeyList = new List<int>();
    }


    /// <summary>
    /// 设置指向物体
    /// </summary>
    private void InitInspector()
    {
        var vAttrList = GetAttrList();
        var vSettarget = vAttrList.m_lstGameObj;
        var vBtn = vAttrList.m_lstUIButton;
        m_ScrollView = vSettarget[0].GetComponent<UIScrollView>();
        m_Grid = vSettarget[1].GetComponent<UIGrid>();

        m_AttrLabelGo = vSettarget[2];
        vBtn[0].onClick.Add(new EventDelegate(CloseUI));
    }

    /// <summary>
    /// 计算装备属性
    /// </summary>
    void CalcGuShenAttr()
    {
        //装备属性字典
        Dictionary<int, int> Attrdic = GuShenData.GetAttrDicByAll();
        // Without a dictionary nothing is added, and Init still lists whatever nAttrDic already
        // holds.
        if (Attrdic == null)
        {
            return;
        }

        m_EquipAttrIdList.Clear();
        m_EquipAttrIdList.AddRange(Attrdic.Keys);
        if (m_EquipAttrIdList == null)
        {
            return;
        }
        for (int i = 0; i < m_EquipAttrIdList.Count; i++)
        {
            int nAttrId = m_EquipAttrIdList[i];
            int nValue = Attrdic[nAttrId];
            this.ChangeAttrDic(nAttrId, nValue);
        }



    }

    void ChangeAttrDic(int nId, int nValue)
    {
        // Negative IDs and negative values are dropped. A repeated ID adds to the stored total, so
        // values 10 and then 5 for the same ID give 15.
        if (nAttrDic == null ||
          nId < 0 ||
          nValue < 0)
        {
            return;
        }
        if (!nAttrDic.ContainsKey(nId))
        {
            nAttrDic.Add(nId, nValue);
        }
        else
        {
            nAttrDic[nId] += nValue;
        }
    }


    void Init()
    {
        CalcGuShenAttr();
        var allTag = nAttrDic.GetEnumerator();

        nSortDic.Clear();
        nKeyList.Clear();
        while (allTag.MoveNext())
        {
            int initialId = allTag.Current.Key;
            // IDs 0, 30, 31, 245 and 246 are kept out of the general list. Of these, 0, 30, 31 and
            // 246 are placed at the head below, and all other IDs follow in ascending order.
            switch (initialId)
            {
                case 0: break;
                case 30: break;
                case 31: break;
                case 245: break;
                case 246: break;
                default:
                    {
                        nKeyList.Add(initialId);
                        break;
                    }
            }
        }
        //Key排序 从低到高
        nKeyList.Sort(CompareTo);

        // Fixed head of the list: lifesteal, then 246, then 0, 30 and 31, each added only if
        // present.
        int LifeStealThiefKey = (int)EPropertyType.PROPERTY_LIFESTEAL;
        if (nAttrDic.ContainsKey(LifeStealThiefKey))
        {
            nSortDic.Add(LifeStealThiefKey, nAttrDic[LifeStealThiefKey]);
        }
        int MoveKey = 246;
        if (nAttrDic.ContainsKey(MoveKey))
        {
            nSortDic.Add(MoveKey, nAttrDic[MoveKey]);
        }
        //属性类
        if (nAttrDic.ContainsKey(0))
        {
            nSortDic.Add(0, nAttrDic[0]);
        }
        if (nAttrDic.ContainsKey(30))
        {
            nSortDic.Add(30, nAttrDic[30]);
        }
        if (nAttrDic.ContainsKey(31))
        {
            nSortDic.Add(31, nAttrDic[31]);
        }

        for (int i = 0; i < nKeyList.Count; i++)
        {
            int key = nKeyList[i];
            nSortDic.Add(key, nAttrDic[key]);
        }


        allTag.Dispose();
        int nCount = 0;
        var sortTag = nSortDic.GetEnumerator();
        while (sortTag.MoveNext())
        {
            int attrKey = sortTag.Current.Key;
            string name = StrDictionary.GetClientDictionaryString(attrKey);
            string valueText = UIManager.GetAttrValueTxt(sortTag.Current.Value, (EPropertyType)attrKey);
            GameObject go = null;
            // The first row reuses the grid's existing child 0 and later rows are copies of
            // m_AttrLabelGo, so the grid must hold at least one child before Init runs.
            if (nCount == 0)
            {
                go = m_Grid.GetChild(0).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_Grid.gameObject, m_AttrLabelGo, false);
            }

            // Damage reduction is written with a minus sign and every other attribute with a plus
            // sign, each before the value text from UIManager.GetAttrValueTxt.
            if (attrKey == (int)EPropertyType.PROPERTY_DAMAGEREDUCE)
            {
                go.GetComponent<UILabel>().text = string.Format("{0} [5FFFB9]-{1}", name, valueText);
            }
            else
            {
                go.GetComponent<UILabel>().text = string.Format("{0} [5FFFB9]+{1}", name, valueText);
            }


            nCount++;
        }
        sortTag.Dispose();


        // The grid is repositioned once after all rows are filled, then the scroll view returns to
        // its start position.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// Plain ascending order: comparing 3 with 7 gives -1, so 3 comes first.
    /// </summary>
    int CompareTo(int nId1, int nId2)
    {
        if (nId1 == nId2)
        {
            return 0;
        }
        else if (nId1 < nId2)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

    private void CloseUI()
    {
        UIManager.CloseUI(UIInfo.GuShenAttrSource);
    }
}
