// Stand-in for the Unity engine's HideInInspector attribute (hides a field in the editor; no effect at run time).
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }
}
