/*
 * Plain holder pairing a reward kind byte with its payload object.
 */
using UnityEngine;

public class BaseRewardItemData {

	public byte ItemType;
	public System.Object Data;

}
