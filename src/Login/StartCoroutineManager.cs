using UnityEngine;

/// <summary>
/// Runs the hot-fix code's coroutines on the launcher's object.
/// </summary>
public class StartCoroutineManager : MonoBehaviour
{
    public static StartCoroutineManager inst { get; private set; }

    private void Awake()
    {
        inst = this;
    }
}
