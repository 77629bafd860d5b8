/*
 * MonoBehaviour with no members; attaching it adds no behaviour.
 */
using UnityEngine;

namespace Games.Engine
{
    public class KeyEvent : MonoBehaviour
    {
    }
}
