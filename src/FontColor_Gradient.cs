/*
 * Three Unity colour pairs, each a lighter top over a darker bottom of one hue. The three-argument
 * Color constructor gives alpha 1, and static readonly fields are set only once.
 */
using UnityEngine;

/// <summary>
/// Top and bottom colours of gradient button labels.
/// </summary>
public static class FontColor_Gradient
{
	public static readonly Color Blue_Top = new Color(0.80f, 0.93f, 1.00f);
	public static readonly Color Blue_Bottom = new Color(0.35f, 0.70f, 1.00f);
	public static readonly Color Golden_Top = new Color(1.00f, 0.96f, 0.78f);
	public static readonly Color Golden_Bottom = new Color(1.00f, 0.80f, 0.30f);
	public static readonly Color Gray_Top = new Color(0.90f, 0.90f, 0.90f);
	public static readonly Color Gray_Bottom = new Color(0.60f, 0.60f, 0.60f);
}
