using UnityEngine;

// Person who got this mask could not do the thing which you mask  

public class MaskCounter
{
	private uint _Mask = 0;

	public void AddMask(uint eMask)
	{
		_Mask |= eMask;
	}

	public void DelMask(uint eMask)
	{
		// Clears the given bits whatever added them; there is no count, so two sources sharing a
		// bit cancel each other on one removal.
		_Mask &= ~eMask;
	}

	public bool HasMask(uint eMask)
	{
		// Returns true when none of the given bits are set, meaning the action is allowed, despite
		// the method name.
		return (_Mask == 0) || ((_Mask & eMask) == 0);
	}
}
