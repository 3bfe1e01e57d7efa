/*
 * Boss HP bar that reuses BaseComponentOpt unchanged, adding no overrides.
 */
using UnityEngine;

public class UIBossComponentOpt : BaseComponentOpt
{

}
