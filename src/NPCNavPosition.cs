using UnityEngine;

/// <summary>
/// NPC导航位置：由NPC位置表查出NPC所在的场景坐标
/// </summary>
public class NPCNavPosition
{
    /// <summary>
    /// The NPC's position in the scene; the origin for an NPC missing from the table.
    /// </summary>
    public static Vector3 GetPos(uint _npcTemplateID)
    {
        NPCPosition _data = ViSealedDB<NPCPosition>.Data((int)_npcTemplateID);
        if (_data == null)
        {
            return Vector3.zero;
        }
        return MathConvert.Convert(_data.Pos.ToViVector());
    }
}
