using UnityEngine;

/// <summary>
/// 选角界面的战斗力显示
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
