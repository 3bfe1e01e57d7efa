/*
 * Spawns a helper character through the character manager at a given position, in the friend camp,
 * using a shared model.
 */
using UnityEngine;

//用于显示角色状态显示（“切脸”，即先利用Ghost来显示真正角色，得到最佳观测点）
class Ghost
{
	Ghost()
	{
	}

	public void Create(ViVector3 kPos)
	{
		CharacterCamp camp = CharacterCamp.Camp_Friend;

		cCharacterManager.Instance.CreateCharacter(1, 1, MathConvert.Convert(kPos), 1.0f, 0.1f, 0, camp, 0, true/*因为是影子，所以使用了了共享模型，会造成其他使用该模型动画变化*/);
	}
}
