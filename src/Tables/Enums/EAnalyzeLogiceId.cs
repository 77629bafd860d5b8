/*
 * An id list with a single entry, ID_WarPet, equal to 1.
 */
namespace Games.GlobeDefine
{
    public enum EAnalyzeLogiceId
    {
        ID_WarPet = 1,
    }
}
