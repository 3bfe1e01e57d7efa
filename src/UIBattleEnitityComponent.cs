/*
 * Reuses every member of UIBattlePetComponent and adds or overrides nothing.
 */
using UnityEngine;

public class UIBattleEnitityComponent : UIBattlePetComponent
{
}
