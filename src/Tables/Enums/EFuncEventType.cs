/*
 * Function event ids, holding one client-update event numbered 1.
 */
namespace Shark
{
    public enum EFuncEventType
    {
        EFuncEventType_ClientUpdate = 1,
    }
}
