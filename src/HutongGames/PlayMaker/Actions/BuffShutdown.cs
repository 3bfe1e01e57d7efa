using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// The buff's time is over: its character shuts the buff down (the buff FSM gets
	/// BuffEvent_Buff_Finished) and the battle entity's buff of the same unique ID ends.
	/// </summary>
	[ActionCategory("@ARPG_Action_Buff")]
	[Tooltip("结束Buff（Buff拥有者ID、Buff唯一ID取自状态机变量）")]
	public class BuffShutdown : BuffActionInterface
	{
		[RequiredField]
		[Tooltip("Buff拥有者ID")]
		public FsmString BufferCharacterID;

		[RequiredField]
		[Tooltip("Buff唯一ID")]
		public FsmInt BuffUniqueID;

		public override void OnEnter()
		{
			ulong _id = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(BufferCharacterID.Value);
			GameBattleEntity _entity = GameEntityManager.Get(_id);
			if (_entity != null)
			{
				foreach (var _buffs in _entity.Buffs.Values)
				{
					Buff3 _buff = _buffs.Find(b => b.GetID() == BuffUniqueID.Value);
					if (_buff != null)
					{
						_buff.End();
						break;
					}
				}
			}
			iCharacterControllerBaseInterface _character = cCharacterManager.Instance.GetCharacterInAllGroup(_id);
			if (_character != null)
			{
				_character.ShutdownBuff(BuffUniqueID.Value);
			}
			Finish();
		}
	}
}
