/*
 * Assigns an EntityMessageColor to a message log entry, plus two reserve integers.
 */
using UnityEngine;

public class EntityMessageLogStruct : ViSealedData
{
    public ViEnum32<EntityMessageColor> Color;
	public int Reserve1;
	public int Reserve2;
}
