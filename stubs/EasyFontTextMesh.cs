// Stand-in for the EasyFont text mesh: keeps the text and its colours.
using UnityEngine;

public class EasyFontTextMesh : Component
{
	public string text;
	public Color FontColorTop, FontColorBottom, OutlineColor;
}
