using System;
using UnityEngine;

public class AspectRatioController : MonoBehaviour
{
    public static AspectRatioController Inst { get; private set; }

    public Action QuitBackCall;

    private void Awake()
    {
        Inst = this;
    }
}
