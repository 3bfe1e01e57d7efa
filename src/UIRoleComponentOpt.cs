/*
 * Role HP bar that reuses BaseComponentOpt unchanged, with no overrides.
 */
using UnityEngine;

public class UIRoleComponentOpt : BaseComponentOpt
{
}
