using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Walks the character along the move path its command executor holds: each waypoint is taken
	/// with GetNextMoveTargetPosition (which also writes it into the FSM) and reached at the
	/// character's speed; finishes at the path's end or within the end distance of its end position.
	/// </summary>
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("角色沿移动路径移动")]
	public class CharacterMoveAlongPath : CharacterActionInterface
	{
		[Tooltip("路径终点")]
		public FsmVector3 EndPosition;

		[Tooltip("距终点多近时结束")]
		public FsmFloat EndDistance;

		private Vector3 _target;

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if (character == null || !NextWaypoint(character))
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if (character == null || character.mCharacterRootGameObjectRef == null)
			{
				Finish();
				return;
			}
			Transform root = character.mCharacterRootGameObjectRef.transform;
			Vector3 flatTarget = new Vector3(_target.x, root.position.y, _target.z);
			Vector3 toTarget = flatTarget - root.position;
			float step = character.Speed * Time.deltaTime;
			root.position = toTarget.magnitude <= step ? flatTarget : root.position + toTarget.normalized * step;
			if (flatTarget != root.position)
			{
				root.LookAt(flatTarget);
			}
			Vector3 flatEnd = new Vector3(EndPosition.Value.x, root.position.y, EndPosition.Value.z);
			if (Vector3.Distance(root.position, flatEnd) <= EndDistance.Value || (root.position == flatTarget && !NextWaypoint(character)))
			{
				Finish();
			}
		}

		private bool NextWaypoint(iCharacterControllerBaseInterface character)
		{
			return character.CommandInterfaceAgent != null && character.CommandInterfaceAgent.Executor != null
				&& character.CommandInterfaceAgent.Executor.GetNextMoveTargetPosition(ref _target);
		}
	}
}
