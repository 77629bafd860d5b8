// Stand-in for NGUI's UIWidget: base of the drawn widgets; keeps its colour (nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}
