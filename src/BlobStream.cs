using UnityEngine;

/// <summary>
/// A binary asset: the bytes of one data file (a sealed data table, for example), read through a
/// ViIStream.
/// </summary>
public class BlobStream : ScriptableObject
{
	public byte[] Datas;
}
