/// <summary>
/// Attribute keys; each key is also the StrDictionary id of the attribute's name. Rate keys (55,
/// 245) are in hundredths of a percent.
/// </summary>
public enum EPropertyType
{
    PROPERTY_MAXHP = 0,
    PROPERTY_ATTACK = 1,
    PROPERTY_DEFENSE = 2,
    PROPERTY_HIT = 3,
    PROPERTY_DODGE = 4,
    PROPERTY_CRITICAL = 5,
    PROPERTY_ALLATTR = 30,
    PROPERTY_BASEATTR = 31,
    PROPERTY_DAMAGEREDUCE = 55,
    PROPERTY_LIFESTEAL = 245,
    PROPERTY_MOVESPEED = 246,
}
