// Stand-in for 2D Toolkit's tk2dTextMesh: keeps its text, colour and gradient; nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    [SerializeField] string _text = "";

    public string text { get => _text; set => _text = value; }
    public Color color { get; set; } = Color.white;
    public int textureGradient { get; set; }
}
