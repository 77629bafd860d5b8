using System.Collections.Generic;
using Games.GlobeDefine;

/// <summary>
/// 变强分析管理：按 EAnalyzeLogiceId 保存各项分析
/// </summary>
public class AnalyzeManager
{
    private Dictionary<EAnalyzeLogiceId, AnalyzeLogic> m_Logics = new Dictionary<EAnalyzeLogiceId, AnalyzeLogic>();

    /// <summary>
    /// Builds the analysis items afresh; each registers under the id it gave InitAnalyze.
    /// </summary>
    public void InitLogics()
    {
        m_Logics.Clear();
        AddLogic(new AnalyzeLogicWarPet());
    }

    private void AddLogic(AnalyzeLogic logic)
    {
        m_Logics[logic.LogicId] = logic;
    }

    public AnalyzeLogic GetLogic(EAnalyzeLogiceId id)
    {
        AnalyzeLogic logic;
        if (m_Logics.TryGetValue(id, out logic))
        {
            return logic;
        }
        return null;
    }
}
