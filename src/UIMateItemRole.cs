/*
 * Sub-panel component that adds nothing to BaseSubPanelComp.
 */
using UnityEngine;

public class UIMateItemRole : BaseSubPanelComp {
	
}
