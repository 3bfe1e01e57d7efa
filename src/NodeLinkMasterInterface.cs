/*
 * Contract for a master that resets and updates all of its linked nodes.
 */
using UnityEngine;

public interface NodeLinkMasterInterface
{
	void ResetAllNode();
	
	void UpdateAllNode();
}
