using UnityEngine;

/// <summary>
/// An equipment slot for a decoration, which plays its "Effect" child when a decoration is put on.
/// </summary>
public class DecorationSlot : UIEquipSlot
{
	public void PlayEffect()
	{
		Transform effect = transform.Find("Effect");
		if (effect != null)
		{
			effect.gameObject.SetActive(false);
			effect.gameObject.SetActive(true);
		}
	}
}
