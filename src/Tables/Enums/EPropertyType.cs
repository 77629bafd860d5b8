// Attribute keys; each key is also the StrDictionary id of the attribute's name.
public enum EPropertyType
{
    PROPERTY_DAMAGEREDUCE = 55,
    PROPERTY_LIFESTEAL = 245,
}
