// Logic System Definitions
using UnityEngine;


public class DropDesc
{
	public float time = 0;
	public Vector3 pos;
	public int itemID = 0;
}
