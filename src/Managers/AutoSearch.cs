using Games.LogicObj;

namespace GameFramework
{
    /// <summary>
    /// Automatic path finding of the main player.
    /// </summary>
    public class AutoSearch
    {
        public bool IsAutoSearching = false;

        /// <summary>
        /// A search stops by itself when there is no main player to move.
        /// </summary>
        public void Update()
        {
            if (IsAutoSearching && Singleton<ObjManager>.Instance.MainPlayer == null)
            {
                IsAutoSearching = false;
            }
        }
    }
}
