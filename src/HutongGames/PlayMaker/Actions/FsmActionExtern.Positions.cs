/*
 * PlayMaker state actions that compute world positions and travel times, and drive a few UI and
 * effect side effects. Most of them run once. OnEnter checks the bound FSM variables and finishes
 * early when one is None, null or empty, or when a radius is not positive. It then calls a shared
 * helper (NavigationCommon, ArpgAUX, ArpgUtility, SceneFlagObjectManager, or a character or window
 * manager), writes the result and calls Finish. GameObjectStickAction instead keeps running every
 * frame until its inputs become invalid. The forward-position actions share one pattern: step
 * along a turned forward direction and keep the last sample whose ground is not a blocked
 * navigation layer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Produces a midpoint raised by a height proportional to the distance between the endpoints,
    /// plus the time needed to cover that distance. Both outputs are written on every entry, with
    /// no None checks.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class CalcMiddleNodePositionAndTime : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 From;

        [Tooltip("")]
        [RequiredField]
        public FsmVector3 To;

        [Tooltip("")]
        [HasFloatSlider(0.01f, 100)]//滑块
        [RequiredField]
        public FsmFloat Speed;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat HeightFactor;

		//Output
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 MiddlePosition;

		[Tooltip("")]
		public FsmFloat TotalTime;

        public override void OnEnter()
        {
            float Distance = Vector3.Distance(From.Value, To.Value);

            Vector3 MiddlePos = (From.Value + To.Value) / 2.0f;
            // The apex height replaces the midpoint's y rather than adding to it, so the
            // endpoints' own heights do not lift the apex. Example: From (0,0,0), To (10,0,0) and
            // HeightFactor 0.5 give Distance 10 and MiddlePos (5,5,0).
            MiddlePos.y = (float)Distance * HeightFactor.Value;

            MiddlePosition.Value = MiddlePos;

            // Clamping keeps the divisor at least 0.01 so TotalTime stays finite, and it writes
            // the clamped value back into the bound Speed variable. Example: Distance 10 at Speed
            // 2 gives TotalTime 5, while Speed 0 becomes 0.01 and gives 1000.
            Speed.Value = Mathf.Clamp(Speed.Value, 0.01f, 1000f);
            TotalTime.Value = Distance / Speed.Value;

            Finish();
        }
	}

    /// <summary>
    /// Activates the boss-appearance resident window first, then calls BossWarning on the
    /// BossAppearInstance held by AllWndInstance, and finishes at once.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisplayBossWarning : FsmStateAction
    {
        public override void OnEnter()
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BOSSAPPEAR);
            AllWndInstance.Instance.BossAppearInstance.BossWarning();
            Finish();
        }
    }

    /// <summary>
    /// Places a point at a fixed distance from one endpoint, along the line between the two
    /// endpoints, and snaps its height to the ground.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class CalcGroundPositionFromTwoPosition : FsmStateAction
    {
        //Input
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 From;

        [Tooltip("")]
        [RequiredField]
        public FsmVector3 To;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat Distance;

        [Tooltip("")]
        public FsmBool BaseFromPos;

		//Output
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 Position;

        public override void OnEnter()
        {
            // BaseFromPos picks both the origin and the direction: true walks from From toward To,
            // and false walks from To toward From. If the two points coincide, normalized yields a
            // zero vector and the result is just the origin.
            Vector3 Direction = (BaseFromPos.Value ? To.Value - From.Value : From.Value - To.Value).normalized;
            // Example: From (0,0,0), To (10,0,0) and Distance 3 give x 3 when BaseFromPos is true
            // and x 7 when it is false. A Distance longer than the segment overshoots past the
            // other point.
            Vector3 FinalPos = BaseFromPos.Value ? From.Value + Direction * Distance.Value : To.Value + Distance.Value * Direction;
            // Only y is replaced, using the ground height at the resulting x and z. The input
            // heights therefore count only through the direction vector.
            FinalPos.y = NavigationCommon.GetGroundHeight(FinalPos.x, FinalPos.z);  //获取当前碰撞层的坐标高
            Position.Value = FinalPos;
            Finish();
        }
    }

    /// <summary>
    /// Keeps Slave pinned to Master plus a world-space Offset, optionally copying Master's
    /// rotation. OnEnter does not call Finish when it succeeds, so the action stays active and
    /// OnUpdate repeats the same placement every frame. It stops once an input becomes None or
    /// null, or Master and Slave are the same object.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GameObjectStickAction : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject Master;

        [Tooltip("")]
        [RequiredField]
        public FsmGameObject Slave;

        [Tooltip("")]
        public FsmVector3 Offset;

        [Tooltip("")]
        public FsmBool SyncRotation;

        public override void OnEnter()
        {
            if (Master.IsNone || Slave.IsNone)
            {
                Finish();
                return;
            }
            if (Master.Value == null || Slave.Value == null)
            {
                Finish();
                return;
            }
            if (Master.Value == Slave.Value)
            {
                Finish();
                return;
            }
            // Rotation is copied before the position is set. Offset is added in world space and
            // does not turn with Master, so an offset of (0,0,1) stays along world z whichever way
            // Master faces.
            if (SyncRotation.Value)
            {
                Slave.Value.transform.eulerAngles = Master.Value.transform.eulerAngles;
            }
            Slave.Value.transform.position = Master.Value.transform.position + Offset.Value;
        }

        public override void OnUpdate()
        {
            if (Master.IsNone || Slave.IsNone)
            {
                Finish();
                return;
            }
            // Unity's == null also matches destroyed objects, so destroying either object ends the
            // action on the next update.
            if (Master.Value == null || Slave.Value == null)
            {
                Finish();
                return;
            }
            if (Master.Value == Slave.Value)
            {
                Finish();
                return;
            }
            if (SyncRotation.Value)
            {
                Slave.Value.transform.eulerAngles = Master.Value.transform.eulerAngles;
            }
            Slave.Value.transform.position = Master.Value.transform.position + Offset.Value;
        }
    }

    /// <summary>
    /// Looks up a named scene flag within a group and copies its position, direction and message
    /// into whichever outputs are bound.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SceneFlagObjectInformation : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt GroupID;

        [Tooltip("")]
        [RequiredField]
        public FsmString FlagName;

		//Output
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 Position;

		[Tooltip("")]
		public FsmFloat Direct;

		[Tooltip("")]
		public FsmString Message;

        public override void OnEnter()
        {
            if (GroupID.IsNone)
            {
                Finish();
                return;
            }

            if (FlagName.IsNone)
            {
                Finish();
                return;
            }

            if (FlagName.Value == null)
            {
                Finish();
                return;
            }

            if (FlagName.Value == string.Empty)
            {
                Finish();
                return;
            }

            // These defaults are passed by ref, so each output receives zero, 0.0 or an empty
            // string unless Information overwrites the value.
            Vector3 pos = Vector3.zero;
            float direct = 0.0f;
            string message = string.Empty;
            SceneFlagObjectManager.Information(GroupID.Value, FlagName.Value, ref pos, ref direct, ref message);

            // Unbound outputs are skipped one by one; the lookup above runs once the validation
            // has passed, whichever outputs are bound.
            if(!Position.IsNone)
            {
                Position.Value = pos;
            }

            if (!Direct.IsNone)
            {
                Direct.Value = direct;
            }

            if (!Message.IsNone)
            {
                Message.Value = message;
            }

            Finish();
        }
    }

    /// <summary>
    /// Forwards the center, radius and angle to ArpgAUX.GetPostionOnCircle after rejecting unbound
    /// inputs and any radius of zero or less. On any rejection the output keeps its previous value.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("辅助：圆上坐标")]
    public class GetPostionOnCircle : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Center;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Radius;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat Angle;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmVector3 ResultPosition;

        public override void OnEnter()
        {
			if (Center.IsNone)
			{
				Finish();
				return;
			}

			if (Radius.IsNone)
			{
				Finish();
				return;
			}

			if (Radius.Value <= 0)
			{
				Finish();
				return;
			}

			if (Angle.IsNone)
			{
				Finish();
				return;
			}

			if (ResultPosition.IsNone)
			{
				Finish();
				return;
			}

			ResultPosition.Value = ArpgAUX.GetPostionOnCircle(Center.Value, Radius.Value, Angle.Value);

			Finish();
        }
    }

    /// <summary>
    /// Uses the same validation as GetPostionOnCircle without the angle, then asks ArpgAUX for a
    /// random point, passing -1.0f as the third argument.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("辅助：圆上随机坐标")]
    public class GetRandomPostionInCircle : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Center;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Radius;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmVector3 ResultPosition;

        public override void OnEnter()
        {
            if (Center.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.Value <= 0)
            {
                Finish();
                return;
            }

            if (ResultPosition.IsNone)
            {
                Finish();
                return;
            }

            ResultPosition.Value = ArpgAUX.GetRandomPostionInCircle(Center.Value, Radius.Value, -1.0f);

            Finish();
        }
    }

    /// <summary>
    /// Applies the same checks as GetRandomPostionInCircle and calls the ArpgAUX variant named for
    /// valid positions, with the same -1.0f third argument.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("辅助：圆上随机有效坐标")]
    public class GetValidRandomPostionInCircle : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Center;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Radius;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmVector3 ResultPosition;

        public override void OnEnter()
        {
            if (Center.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.Value <= 0)
            {
                Finish();
                return;
            }

            if (ResultPosition.IsNone)
            {
                Finish();
                return;
            }
            ResultPosition.Value = ArpgAUX.GetValidRandomPostionInCircle(Center.Value, Radius.Value, -1.0f);

            Finish();
        }
    }

    /// <summary>
    /// Validates the center and both radii, each of which must be positive, then delegates to
    /// ArpgUtility.GetUnBlockPositionOnannular. The two radii are not compared with each other
    /// here, so their order is left to that helper.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("圆环内随机有效坐标")]
    public class GetUnBlockPositionOnannular : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Center;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat MinRadius;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat MaxRadius;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmVector3 ResultPosition;

        public override void OnEnter()
        {
            if (Center.IsNone)
            {
                Finish();
                return;
            }

            if (MinRadius.IsNone)
            {
                Finish();
                return;
            }

            if (MinRadius.Value <= 0)
            {
                Finish();
                return;
            }

            if (MaxRadius.IsNone)
            {
                Finish();
                return;
            }

            if (MaxRadius.Value <= 0)
            {
                Finish();
                return;
            }

            if (ResultPosition.IsNone)
            {
                Finish();
                return;
            }

            ResultPosition.Value = ArpgUtility.GetUnBlockPositionOnannular(Center.Value, MinRadius.Value, MaxRadius.Value);

            Finish();
        }
    }

    /// <summary>
    /// Calls ResetDnyPosByCurPos on the current scene through GameWorld and finishes at once. It
    /// takes no inputs and writes no outputs.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("重置当前队伍位置")]
    public class ResetHeroFormationPos : FsmStateAction
    {
        public override void OnEnter()
        {
            GameWorld.Instance.Scene.ResetDnyPosByCurPos();

            Finish();
        }
    }

    /// <summary>
    /// Finds the farthest walkable point within Distance in front of AttackerRoot, turned by
    /// EulerAngle about its vertical axis, and then adds a world-space offset.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterForwardPositionWithGroundHeight : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmGameObject AttackerRoot;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat Distance;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat EulerAngle;

        [Tooltip("")]
        [RequiredField]
        public FsmVector3 offset;

        [ActionSection("返回值")]
        [Tooltip("坐标")]
        [RequiredField]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            if (AttackerRoot.IsNone)
            {
                Finish();
                return;
            }

            if (AttackerRoot.Value == null)
            {
                Finish();
                return;
            }

            if (Distance.IsNone)
            {
                Finish();
                return;
            }

            if (Position.IsNone)
            {
                Finish();
                return;
            }

            Vector3 CenterPos = AttackerRoot.Value.transform.position;
            Vector3 result = CenterPos;

            // Samples every 0.5 units and keeps the last sample that is not on blocked navigation
            // ground, so a blocked stretch in the middle does not end the search. Example:
            // Distance 2 tests 0.5, 1.0, 1.5 and 2.0; if only 1.5 and 2.0 are blocked, the result
            // is the 1.0 sample. A Distance below 0.5 runs no samples and returns the root
            // position.
            for (float tempDis = 0.5f; tempDis <= Distance.Value; tempDis += 0.5f)
            {
                Vector3 tempPos = CalculatePos(AttackerRoot.Value.transform, tempDis);
                if (!NavigationCommon.IsBlockNavLayerGround(tempPos.x, tempPos.z))
                {
                    result = tempPos;
                }
            }
            // The offset is added after sampling and in world space, so the final point is not
            // itself checked against blocked ground.
            Position.Value = result + offset.Value;
            Finish();
        }

        /// <summary>
        /// Rotates the transform by EulerAngle about its local y axis just long enough to read the
        /// turned forward vector, then rotates it back. The real object is therefore modified
        /// briefly, but its orientation ends where it started.
        /// </summary>
        private Vector3 CalculatePos(Transform kTrans, float kDis)
        {
            kTrans.Rotate(0, EulerAngle.Value, 0, Space.Self);
            Vector3 targetPos = kTrans.position + kTrans.forward * kDis;
            kTrans.Rotate(0, -EulerAngle.Value, 0, Space.Self);

            // When the ground height at the sample differs from -100, that height becomes y.
            // Otherwise GetValidNavPosition replaces the whole point, x and z included.
            if (NavigationCommon.GetGroundHeight(targetPos.x, targetPos.z) != -100f)
            {
                targetPos.y = NavigationCommon.GetGroundHeight(targetPos.x, targetPos.z);
                targetPos.y = (targetPos.y == -100f ? kTrans.position.y : targetPos.y);
            }
            else
            {
                targetPos = NavigationCommon.GetValidNavPosition(targetPos);
            }
            return targetPos;
        }
    }

    /// <summary>
    /// Works like the ground-height variant, but starts from a character looked up by string ID and
    /// reports ErrorPosition when the lookup or any check fails.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterForwardPositionWithID : FsmStateAction
    {
        [ActionSection("传入错误值")]
        [Tooltip("错误坐标")]
        [RequiredField]
        public FsmVector3 ErrorPosition;

        [Tooltip("")]
        [RequiredField]
        public FsmString CharacterID;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat Distance;

        [Tooltip("")]
        [RequiredField]
        public FsmBool AddTargetRadius;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat EulerAngle;

        [ActionSection("返回值")]
        [Tooltip("坐标")]
        [RequiredField]
        public FsmVector3 Position;

        /// <summary>
        /// Holds the effective search distance. The float initializer converts to an FsmFloat, and
        /// the value is overwritten on every entry before it is used.
        /// </summary>
        private FsmFloat DistanceTemp = 0.0f;
        public override void OnEnter()
        {
            // Set first, so every early exit below leaves Position equal to ErrorPosition rather
            // than a stale value.
            Position.Value = ErrorPosition.Value;

            if (string.IsNullOrEmpty(CharacterID.Value))
            {
                Finish();
                return;
            }

            if (Distance.IsNone)
            {
                Finish();
                return;
            }

            if (Position.IsNone)
            {
                Finish();
                return;
            }
            // The string ID is converted to the manager's 64-bit ID and compared with its error
            // ID. The ID is then resolved to a character searched across all groups, and a target
            // that is not available also exits.
            UInt64 uniqueID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value);

            if (uniqueID == cCharacterManager.ErrorUniqueCharacterID)
            {
                Finish();
                return;
            }

            iCharacterControllerBaseInterface target = cCharacterManager.Instance.GetCharacterInAllGroup(uniqueID);

            if (target == null)
            {
                Finish();
                return;
            }

            if (!target.AvailableTarget)
            {
                Finish();
                return;
            }

            Vector3 result = ErrorPosition.Value;

            // With AddTargetRadius, the target's CharacterRadius extends the range. Example:
            // Distance 2 with radius 0.5 gives 2.5, sampled from 0.5 through 2.5.
            if (AddTargetRadius.Value)
            {
                DistanceTemp.Value = Distance.Value + target.CharacterRadius;
            }
            else
            {
                DistanceTemp.Value = Distance.Value;
            }

            // Here result starts at ErrorPosition, so if every sample is blocked or the range is
            // under 0.5, the output stays ErrorPosition.
            for (float tempDis = 0.5f; tempDis <= DistanceTemp.Value; tempDis += 0.5f)
            {
                Vector3 tempPos = CalculatePos(target.Root.transform, tempDis);
                if (!NavigationCommon.IsBlockNavLayerGround(tempPos.x, tempPos.z))
                {
                    result = tempPos;
                }
            }

            Position.Value = result;
            Finish();
        }

        private Vector3 CalculatePos(Transform kTrans, float kDis)
        {
            kTrans.Rotate(0, EulerAngle.Value, 0, Space.Self);
            Vector3 targetPos = kTrans.position + kTrans.forward * kDis;
            kTrans.Rotate(0, -EulerAngle.Value, 0, Space.Self);
            // Height comes from GetNavGroundHeight. A return of -100 falls back to the transform's
            // own y rather than replacing the point.
            targetPos.y = NavigationCommon.GetNavGroundHeight(targetPos.x, targetPos.z);

            targetPos.y = (targetPos.y == -100f ? kTrans.position.y : targetPos.y);

            return targetPos;
        }
    }

    /// <summary>
    /// Variant that starts from the target character's position but steps along AttarckRoot's
    /// forward direction, in finer increments of 0.1.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetSkillCharacterForwardPositionWithID : FsmStateAction
    {
        [ActionSection("传入错误值")]
        [Tooltip("错误坐标")]
        [RequiredField]
        public FsmVector3 ErrorPosition;

        [Tooltip("本体gameobject")]
        [RequiredField]
        public FsmGameObject AttarckRoot;
        [Tooltip("")]
        [RequiredField]
        public FsmString CharacterID;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat Distance;

        [Tooltip("")]
        [RequiredField]
        public FsmBool AddTargetRadius;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat EulerAngle;

        [ActionSection("返回值")]
        [Tooltip("坐标")]
        [RequiredField]
        public FsmVector3 Position;

        private FsmFloat DistanceTemp = 0.0f;
        public override void OnEnter()
        {
            Position.Value = ErrorPosition.Value;

            if (string.IsNullOrEmpty(CharacterID.Value))
            {
                Finish();
                return;
            }

            if (Distance.IsNone)
            {
                Finish();
                return;
            }

            if (Position.IsNone)
            {
                Finish();
                return;
            }
            UInt64 uniqueID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value);

            if (uniqueID == cCharacterManager.ErrorUniqueCharacterID)
            {
                Finish();
                return;
            }

            iCharacterControllerBaseInterface target = cCharacterManager.Instance.GetCharacterInAllGroup(uniqueID);

            if (target == null)
            {
                Finish();
                return;
            }

            if (!target.AvailableTarget)
            {
                Finish();
                return;
            }

            // Result defaults to the target's position, so an all-blocked or too-short range
            // yields the target's own position. ErrorPosition still covers the lookup failures
            // above.
            Vector3 result = target.Root.transform.position;
            
            if (AddTargetRadius.Value)
            {
                DistanceTemp.Value = Distance.Value + target.CharacterRadius;
            }
            else
            {
                DistanceTemp.Value = Distance.Value;
            }

            // Adding 0.1 repeatedly accumulates float rounding, so the last sample may fall just
            // short of DistanceTemp.
            for (float tempDis = 0.1f; tempDis <= DistanceTemp.Value; tempDis += 0.1f)
            {
                Vector3 tempPos = CalculatePos(target.Root.transform, tempDis);
                if (!NavigationCommon.IsBlockNavLayerGround(tempPos.x, tempPos.z))
                {
                    result = tempPos;
                }
            }

            Position.Value = result;
            Finish();
        }

        private Vector3 CalculatePos(Transform kTrans, float kDis)
        {
            kTrans.Rotate(0, EulerAngle.Value, 0, Space.Self);
            // The direction is AttarckRoot's forward vector, while the origin is the target's
            // position.
            Vector3 targetPos = kTrans.position + AttarckRoot.Value.transform.forward * kDis;
            kTrans.Rotate(0, -EulerAngle.Value, 0, Space.Self);
            targetPos.y = NavigationCommon.GetNavGroundHeight(targetPos.x, targetPos.z);

            targetPos.y = (targetPos.y == -100f ? kTrans.position.y : targetPos.y);

            return targetPos;
        }
    }
    /// <summary>
    /// 控制单个残影的启用
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("设置单个残影启用")]
    public class SetVisbleSingleEffectTileGhostEnable : FsmStateAction
    {
        //是否启用
        [RequiredField]
        [Tooltip("是否启用")]
        public FsmBool bIsVisble;

        //节点对象
        [Tooltip("节点对象")]
        [RequiredField]
        public FsmGameObject objEffectTarget;

        //缩放值
        [RequiredField]
        [Tooltip("缩放值")]
        public FsmInt nScanle;

        //显示持续时间
        [RequiredField]
        [Tooltip("持续时间")]
        public FsmFloat fTime;

        /// <summary>
        /// Acts only at high render quality. At any other level it finishes without enabling or
        /// quitting the effect.
        /// </summary>
        public override void OnEnter()
        {
            if (!RenderQualityManager.IsHighLevel())
            {
                Finish();
                return;
            }

            if (null == objEffectTarget.Value)
            {
                Finish();
                return;
            }

            // When enabling, the component is switched on before EnterFade receives the scale and
            // duration. When disabling, only QuitFade is called and the enabled flag is left as it
            // is. A missing component is skipped silently in both branches.
            if (bIsVisble.Value)
            {
                HayTitleGhostSingle effectTitle = objEffectTarget.Value.transform.GetComponent<HayTitleGhostSingle>();
                if (null != effectTitle)
                {
                    effectTitle.enabled = true;
                    effectTitle.EnterFade(nScanle.Value, fTime.Value);
                }
            }
            else
            {
                HayTitleGhostSingle effectTitle = objEffectTarget.Value.transform.GetComponent<HayTitleGhostSingle>();
                if (null != effectTitle)
                {
                    effectTitle.QuitFade();
                }
            }
            Finish();
        }
    }
}
