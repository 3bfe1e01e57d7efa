/*
 * Links two game objects as master and slave through NodeLinkMaster and NodeLinkSlave components,
 * or copies one object's world pose onto another once.
 */
using UnityEngine;

public class NodeLinkManager : iMemoryEventInterface {


	public static void LinkObject(GameObject master , GameObject slave)
	{
		// Both objects are activated first. The components are added if missing and bound to each
		// other in both directions, and the slave starts at the master's position and rotation.
		if (master == null || slave == null) return ;
		if(!master.activeSelf)	master.SetActive(true);
		if(!slave.activeSelf)	slave.SetActive(true);
		
		NodeLinkMaster master_script	= master.GetComponent<NodeLinkMaster>();
		if (master_script == null)	master_script = master.AddComponent<NodeLinkMaster>();			
		
		NodeLinkSlave slave_script	=  slave.GetComponent<NodeLinkSlave>();
		if (slave_script == null)	slave_script = slave.AddComponent<NodeLinkSlave>();			
		
		master_script.BindSlave(slave_script);
		slave_script.BindMaster(master_script);
		slave_script.Position	= master_script.Position;
		slave_script.Rotation	= master_script.Rotation;
		
	}
	
	
	public static void SyncNode(GameObject master , GameObject slave)
	{
		if (master == null || slave == null) return ;
		
		// A one-off copy of world position and rotation; it adds no components and keeps no link.
		slave.transform.position	= master.transform.position;
		slave.transform.rotation	= master.transform.rotation;
	}
	
	




}
