// Stand-in for 2D Toolkit's sprite and scrollable area.
using System;
using UnityEngine;

public class tk2dSprite : Component
{
	public string spriteName;
	public void SetSprite(string name) => spriteName = name;
}

public class tk2dUIScrollableArea : Component
{
	public float VisibleAreaLength;
	public float ContentLength;
	float value;
	public float Value { get => value; set => this.value = Math.Clamp(value, 0, 1); }
}
