/*
 * Static first game init flag that starts true and can be written by any code.
 */
namespace hotfix.GlobeDefine
{
    public static class GlobeVar
    {
        public static bool s_FirstInitGame = true;
    }
}
