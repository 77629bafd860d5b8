/*
 * Reports war-pet tactical progress against the target's goal number, grouping tactical levels
 * into bands of eight.
 */
using Shark;

public class AnalyzeLogicWarPet : AnalyzeLogic
{
    public AnalyzeLogicWarPet()
    {
        InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId.ID_WarPet);
    }
    public override string GetCurRate(FB_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();
        CurStrengthenBaseData = vTargetBase;
        // Tactical levels 1 to 8 give 0, levels 9 to 16 give 1.
        int ProgressLevel = (GameManager.gameManager.PlayerDataPool.WarPetData.GetTacticalLevel() - 1) / 8;

        return SetCurRate(ProgressLevel, CurStrengthenBaseData.GoalNum.ToString());
    }
}
