// Plain stand-in for the NGUI UILabel widget: it only holds text and colour, draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color;
}
