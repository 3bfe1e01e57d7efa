/*
 * Defines a flat block of unit stats and a level data row wrapping it. It also defines a row
 * describing how an attribute type is displayed, as a percent flag and an icon name.
 */
using UnityEngine;

public class GameUnitAttributes
{
    public int m_iHPMax; 
    public int m_iPhyAttack;
    public int m_iMagicAttack;
    public int m_iPhyDefence;
    public int m_iMagicDefence;

    public int m_iHit;
    public int m_iDodge;
    public int m_iCritical;
    public int m_iCriticalDefense;

    public int m_iReserve_0;
    public int m_iReserve_1;
    public int m_iReserve_2;
    public int m_iReserve_3;

    public int m_iReserve_4;
    public int m_iReserve_5;
    public int m_iReserve_6;
    public int m_iReserve_7;
}
public class GameUnitLevelAttributesStruct : ViSealedData
{
    /// <summary>
    /// Allocated at construction, so a row never holds a null attribute block.
    /// </summary>
    public GameUnitAttributes m_kGameUnitAttributes = new GameUnitAttributes();
}
public class AttributeNameStruct : ViSealedData
{
	public int AttributeType;
	public ViEnum32<BoolValue> IsPercent;
    public string IconName;
}
