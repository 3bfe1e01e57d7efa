/*
 * Casts a downward ray from Pos into NavigationCommon.GetValidNavPosition and returns the result
 * in ReturnValidPos, finishing at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SceneGetValidPos : FsmStateAction
    {
        //-------------------------
        [Tooltip("转换传入点")]
        [RequiredField]
        public FsmVector3 Pos;

        [ActionSection("返回值")]
        [Tooltip("Vector3")]
        [RequiredField]
        public FsmVector3 ReturnValidPos;
        //-------------------------
        public override void OnEnter()
        {
            ReturnValidPos.Value = GetValidPos(Pos.Value);
            this.Finish();
        }

        Vector3 GetValidPos(Vector3 V3Pos)
        {
            Ray topRay = new Ray(V3Pos, new Vector3(0, -1, 0));
            Vector3 getPos = NavigationCommon.GetValidNavPosition(topRay);
            // When the SectionCell.ERRORPOSITIONVEC3 sentinel comes back, the original point is
            // returned unchanged, so ReturnValidPos is written either way.
            if (getPos != SectionCell.ERRORPOSITIONVEC3)
            {
                return getPos;
            }

            return V3Pos;
        }
    }
}
