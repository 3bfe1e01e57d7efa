/*
 * Attackable controller whose camp setup, after the base step, is also passed on to its skill
 * execution module.
 */
using UnityEngine;

public class iCharacterContorller_Attackable_Interface : iCharacterControllerBaseInterface 
{
	
	public iCharacterContorller_Attackable_Interface()
	{
		
	}
	
	public override void SetCharacterCamp()
	{
		base.SetCharacterCamp();
		
		SkillExecModule.SetCharacterCamp();
	}
	
}
