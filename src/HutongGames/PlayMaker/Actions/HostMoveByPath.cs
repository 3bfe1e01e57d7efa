/*
 * Walks a GameObject along a navigation path to a target over several frames, then fires
 * finishEvent. OnEnter measures the flat XZ distance, derives a speed, plans a path into
 * mMovePathList and sets the first waypoint to ground height. OnUpdate turns the host toward the
 * head waypoint, steps it forward, and removes that waypoint once reached. Every exit sends
 * finishEvent before Finish, including a missing host, a None target, already being close enough,
 * or an empty path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class HostMoveByPath : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmGameObject Host ;

		[RequiredField]
		[Tooltip("")]
		public FsmVector3 TargetPosition;

		[RequiredField]
		[Tooltip("移动速度")]
		[HasFloatSlider(0.1f, 100f)]
		public FsmFloat Speed ;

		[RequiredField]
		[Tooltip("结束距离")]
		[HasFloatSlider(0.1f, 5f)]
		public FsmFloat finishDistance ;

		[RequiredField]
		[Tooltip("抵达目标结束事件")]
		public FsmEvent finishEvent ;

		//路径列表
		private List<Vector3> mMovePathList = new List<Vector3>();

		public override void OnEnter()
		{
			// The list is cleared on each entry so waypoints from an earlier run are not reused.
			mMovePathList.Clear();
			if (Host.IsNone || Host.Value == null)
			{
				//完成事件
				if (!FsmEvent.IsNullOrEmpty(finishEvent))
				{
					Fsm.Event(finishEvent);
				}

				//完成
				Finish();
				return;
			}
			if (TargetPosition.IsNone)
			{
				//完成事件
				if (!FsmEvent.IsNullOrEmpty(finishEvent))
				{
					Fsm.Event(finishEvent);
				}

				//完成
				Finish();
				return;
			}

			//首先计算当前距离目标的距离,通过距离与动画时间，计算当前动画播放速度
			Vector2 tmp_pos_v2;
			tmp_pos_v2.x = Host.Value.transform.position.x;
			tmp_pos_v2.y = Host.Value.transform.position.z;

			Vector2 tmp_target_v2;
			tmp_target_v2.x = TargetPosition.Value.x;
			tmp_target_v2.y = TargetPosition.Value.z;

			float tmp_distance = Vector2.Distance(tmp_pos_v2,tmp_target_v2);

			const float SecondsOfOnceFall = 0.65f;
			// Speed is overwritten so the straight-line distance takes 0.65 s, whatever the slider
			// says. For example, 13 units gives 20 units per second.
			Speed.Value = tmp_distance/SecondsOfOnceFall;

			//已经处于目标周围
			if (Vector2.Distance(tmp_pos_v2, tmp_target_v2) <= finishDistance.Value)
			{
				//完成事件
				if (!FsmEvent.IsNullOrEmpty(finishEvent))
				{
					Fsm.Event(finishEvent);
				}

				//完成
				Finish();
				return;
			}

			Vector3 tmp_pos_v3 = Host.Value.transform.position;
			Vector3 tmp_target_v3 = TargetPosition.Value;
			NavigationCommon.CalcPath(tmp_pos_v3, tmp_target_v3, ref mMovePathList);
			if (mMovePathList.Count == 0)
			{
				//完成事件
				if (!FsmEvent.IsNullOrEmpty(finishEvent))
				{
					Fsm.Event(finishEvent);
				}

				//完成
				Finish();
				return;
			}

			//使用寻路成功后刷新Point高度.
			Vector3 tmp_point = mMovePathList[0];
			// The first waypoint's Y is replaced with the ground height at its XZ, so snapping
			// onto it puts the host on the ground.
			tmp_point.y = NavigationCommon.GetGroundHeight(tmp_point.x, tmp_point.z);
			mMovePathList[0] = tmp_point;
		}

		//每帧刷新函数
		public override void OnUpdate()
		{
			// With no waypoints left there is nothing to walk toward, so the finish event fires
			// and the action ends.
			if (mMovePathList.Count == 0)
			{
				//完成事件
				if (!FsmEvent.IsNullOrEmpty(finishEvent))
				{
					Fsm.Event(finishEvent);
				}

				//完成
				Finish();
				return;
			}

			//转向
			Host.Value.transform.LookAt(mMovePathList[0], Vector3.up);

			//移动
			Host.Value.transform.position = Host.Value.transform.position + Host.Value.transform.forward * Speed.Value * Time.smoothDeltaTime;

			//判断是否到达
			//当前直接判断接近一定距离
			bool bFinsh = false;

			//自己做了一套2D判断，无视高度
			Vector2 tmp_v2_self;
			tmp_v2_self.x = Host.Value.transform.position.x;
			tmp_v2_self.y = Host.Value.transform.position.z;

			Vector2 tmp_v2_target;
			tmp_v2_target.x = mMovePathList[0].x;
			tmp_v2_target.y = mMovePathList[0].z;

			if (Vector2.Distance(tmp_v2_self, tmp_v2_target) <= finishDistance.Value)
			{
				//当前距离小于平滑设置的值，认定到达
				bFinsh = true;
			}
			else
			{
				//大于
				//估计已经走过头,判断当前朝向与预定朝向
				float tmp_fdot = Vector3.Dot((mMovePathList[0] - Host.Value.transform.position).normalized, Host.Value.transform.forward);

				// The host faced the waypoint before stepping. A non-positive dot after the step
				// means the step carried it past the waypoint, which counts as arrival.
				if (tmp_fdot <= 0f)
				{
					//认为反方向，认定已经抵达
					bFinsh = true;
				}
			}

			//完成判定
			if (bFinsh)
			{
				//直接吸附到美术人员给定的点位上
				Host.Value.transform.position = mMovePathList[0];

				//移除一个
				mMovePathList.RemoveAt(0);

				// After a waypoint is removed, the next one gets its Y from ground height, as the
				// first did in OnEnter. When none remain, the walk is complete.
				if (mMovePathList.Count > 0)
				{
					//刷新下一个目标点的Y坐标.
					Vector3 tmp_point = mMovePathList[0];
					tmp_point.y = NavigationCommon.GetGroundHeight(tmp_point.x, tmp_point.z);
					mMovePathList[0] = tmp_point;
				}
				else
				{
					//完成事件
					if (!FsmEvent.IsNullOrEmpty(finishEvent))
					{
						Fsm.Event(finishEvent);
					}
					
					//完成
					Finish();
				}
				return;
			}
		}
	}
}
