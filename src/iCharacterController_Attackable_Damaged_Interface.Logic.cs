/*
 * Extends the damaged-interface controller so that setting the camp first runs the base camp logic
 * and then passes the same update to the skill execution module.
 */
using UnityEngine;

public class iCharacterController_Attackable_Damaged_Interface : iCharacterController_Damaged_Interface 
{
	//============================================================================= ------------------------------------------------------------------
	// 1 角色Attackable_Damageable_Interface 逻辑处理(攻击与被攻击)(由子类继承实现,也可以强制实现,但是这里,出于扩展考虑,提供接口声明);
	//============================================================================= ------------------------------------------------------------------

	public override void SetCharacterCamp()
	{
		base.SetCharacterCamp();

		SkillExecModule.SetCharacterCamp();
	}
}
