/*
 * Configures a guide step hooked to the button named by HookedBtnPath: hint text and position,
 * hand rotation, scale and two timings. Several BoolValue switches cover background, indication,
 * skip, pop animation and weak guide.
 */
using UnityEngine;

public class GuideTemplateTypeButtonHook : ViSealedData
{
	public string HookedBtnPath;
	public int HitTextPosX;
	public int HitTextPosY;
	public string HitTextContent;
    public ViEnum32<BoolValue> EnableBackGround;
    public ViEnum32<BoolValue> HideIndication;
    public int HandRotation;
    public int RoundScale;
    public ViEnum32<BoolValue> HideSkip;
	public ViEnum32<BoolValue> PopScaleAnim;
	public ViEnum32<BoolValue> IsWeakGuide;
	public int DelayShowTime;
	public int MainCityAnimatorTime;
}
