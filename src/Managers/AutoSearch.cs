/*
 * Auto-search flag, false by default, with an Update that does nothing.
 */
namespace GameFramework
{
    public class AutoSearch
    {
        public bool IsAutoSearching = false;

        public void Update()
        {
        }
    }
}
