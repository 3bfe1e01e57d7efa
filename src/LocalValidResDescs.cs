/*
 * Unity component that stores serialized, inspector-hidden data (resource strings, a resource type
 * and a note) and has no logic of its own.
 */
using UnityEngine;

public class LocalValidResDescs : MonoBehaviour
{
	[HideInInspector]
	[SerializeField]
	public string[] LocalValidResDatas;

	[HideInInspector]
	[SerializeField]
	public ResType LocalResType = ResType.T_UnkownType;

	[HideInInspector]
	[SerializeField]
	public string Note = string.Empty;
}
