/*
 * Describes a guide swipe from StartObjPath to EndObjPath with hint text.
 */
using UnityEngine;

public class GuideTemplateTypeSwipe : ViSealedData
{
	public string StartObjPath;
	public string EndObjPath;
	public int HitTextPosX;
	public int HitTextPosY;
    public string HitTextContent;
}
