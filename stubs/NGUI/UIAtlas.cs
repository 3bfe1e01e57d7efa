// Stand-in for NGUI's UIAtlas: a material and the list of sprites cut from its texture.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in spriteList)
			if (sd != null && sd.name == name) return sd;
		return null;
	}
}
