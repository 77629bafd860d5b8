namespace Games.GlobeDefine
{
    /// <summary>
    /// Items of the grow-stronger analysis.
    /// </summary>
    public enum EAnalyzeLogiceId
    {
        ID_WarPet = 1,
    }
}
