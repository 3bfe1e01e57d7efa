/*
 * Holds only the character id shown in a guide talk step.
 */
using UnityEngine;

public class GuideTemplateTypeCommonTalk : ViSealedData
{
	public int ShowCharacterID;
}
