using Games.GlobeDefine;

/// <summary>
/// 变强分析的一项：当前进度对比目标（FB_StrengthenBase.GoalNum）
/// </summary>
public class AnalyzeLogic
{
    public EAnalyzeLogiceId LogicId;

    /// <summary>
    /// The target row the current rate was worked out for.
    /// </summary>
    public FB_StrengthenBase CurStrengthenBaseData;

    private int m_CurProgress;
    private string m_CurRate = "";

    public int CurProgress
    {
        get { return m_CurProgress; }
    }

    public string CurRate
    {
        get { return m_CurRate; }
    }

    public void InitAnalyze(EAnalyzeLogiceId id)
    {
        LogicId = id;
        m_CurProgress = 0;
        m_CurRate = "";
        CurStrengthenBaseData = null;
    }

    /// <summary>
    /// An item with no progress of its own stands at 0 against the target.
    /// </summary>
    public virtual string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        CurStrengthenBaseData = vTargetBase;
        if (vTargetBase == null)
        {
            return m_CurRate;
        }
        return SetCurRate(0, vTargetBase.GoalNum.ToString());
    }

    /// <summary>
    /// Keeps the progress and returns the rate as "progress/goal".
    /// </summary>
    public string SetCurRate(int progressLevel, string goal)
    {
        m_CurProgress = progressLevel;
        m_CurRate = string.Format("{0}/{1}", progressLevel, goal);
        return m_CurRate;
    }
}
