/*
 * Resource flush hook; FlushResToFile has no body.
 */
namespace u3dEngine
{
    public static class ResTool
    {
        public static void FlushResToFile()
        {
        }
    }
}
