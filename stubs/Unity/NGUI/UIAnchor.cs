// Stand-in for NGUI's UIAnchor: the project's hook asking whether the screen may exceed its aspect limits.
using System;
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public static Func<bool> checkExternScreenNotLimit;
}
