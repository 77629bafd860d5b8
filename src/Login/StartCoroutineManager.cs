/*
 * Component whose Awake stores itself in the static inst property, so the most recently awakened
 * one is kept.
 */
using UnityEngine;

public class StartCoroutineManager : MonoBehaviour
{
    public static StartCoroutineManager inst { get; private set; }

    private void Awake()
    {
        inst = this;
    }
}
