using UnityEngine;

namespace Games.Engine
{
    /// <summary>
    /// Key hook component on the game's start-up object (GameManager.KeyEvent).
    /// </summary>
    public class KeyEvent : MonoBehaviour
    {
    }
}
