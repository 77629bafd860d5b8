/*
 * Holds a "level/goal" progress text for one analysis entry. GetCurRate rebuilds it from a
 * target's GoalNum at level 0, or returns the last stored text when given no target; InitAnalyze
 * clears both.
 */
using Games.GlobeDefine;

public class AnalyzeLogic
{
    public EAnalyzeLogiceId LogicId;

    public FB_StrengthenBase CurStrengthenBaseData;

    private string m_CurRate = "";

    public void InitAnalyze(EAnalyzeLogiceId id)
    {
        LogicId = id;
        m_CurRate = "";
        CurStrengthenBaseData = null;
    }

    public virtual string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        // The target is stored even when null, replacing any earlier one.
        CurStrengthenBaseData = vTargetBase;
        if (vTargetBase == null)
        {
            return m_CurRate;
        }
        // Example: GoalNum 5 gives "0/5".
        return SetCurRate(0, vTargetBase.GoalNum.ToString());
    }

    public string SetCurRate(int progressLevel, string goal)
    {
        m_CurRate = progressLevel + "/" + goal;
        return m_CurRate;
    }
}
