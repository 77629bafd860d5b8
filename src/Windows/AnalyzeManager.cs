/*
 * Keeps one AnalyzeLogic per id. InitLogics rebuilds the table, and GetLogic returns null for an
 * id that is not registered.
 */
using System.Collections.Generic;
using Games.GlobeDefine;

public class AnalyzeManager
{
    private Dictionary<EAnalyzeLogiceId, AnalyzeLogic> m_Logics = new Dictionary<EAnalyzeLogiceId, AnalyzeLogic>();

    public void InitLogics()
    {
        m_Logics.Clear();
        AnalyzeLogic warPet = new AnalyzeLogicWarPet();
        // The key is whatever LogicId the new object holds; InitAnalyze is not called here.
        m_Logics[warPet.LogicId] = warPet;
    }

    public AnalyzeLogic GetLogic(EAnalyzeLogiceId id)
    {
        AnalyzeLogic logic;
        m_Logics.TryGetValue(id, out logic);
        return logic;
    }
}
