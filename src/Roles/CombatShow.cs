/// <summary>
/// Writes a combat power into the first UILabel under its object, found on first use and then
/// cached. Negative values show as 0.
/// </summary>
public class CombatShow : ComponentBase
{
    private UILabel m_NumLabel;

    public void SetSelectRootCombat(long combatPower)
    {
        if (m_NumLabel == null)
        {
            m_NumLabel = gameObject.GetComponentInChildren<UILabel>();
        }
        if (m_NumLabel != null)
        {
            m_NumLabel.text = (combatPower < 0 ? 0 : combatPower).ToString();
        }
    }
}
