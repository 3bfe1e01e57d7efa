/*
 * Orders the player's manual controller, and the heroes at battle-progress indexes 1 and 2, to
 * attack the enemy found by template ID, aiming at the shoot target of its PickAgent. It then
 * hides the input markers and calls ShowJiHuo on that PickAgent's transform. When no such enemy or
 * PickAgent exists, it finishes without issuing any command.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class FirCharacter : FsmStateAction
    {
        //-------------------------
        [Tooltip("")]
        [RequiredField]
        public FsmInt nTampletCharacterId;
        //-------------------------
        public override void OnEnter()
        {
            iCharacterControllerBaseInterface pController = cCharacterManager.Instance.GetEnemyCharacterByTemplateID((ulong)nTampletCharacterId.Value);
            if(pController == null)
            {
                this.Finish();
                return;
            }
            // The PickAgent must sit at Move/Root/PickAgent under the enemy's root object. Its
            // shoot target transform gives the aim point, which is passed along with the root
            // position.
            Transform pShipTransform = pController.mCharacterRootGameObjectRef.transform.FindChild("Move/Root/PickAgent");
            PickAgent pPickAgent = null;
            if(null != pShipTransform)
            {
                pPickAgent = pShipTransform.GetComponent<PickAgent>();
            }
            if(null == pPickAgent)
            {
                this.Finish();
                return;
            }

            // Each controller has m_bIsInputMoveFinash cleared right before it receives the same
            // attack command.
            cCharacterManager.Instance.Manual.m_bIsInputMoveFinash = false;
            cCharacterManager.Instance.Manual.SelectAttackTarget_ManualCommand(pController.mCharacterID, pController.mCharacterRootGameObjectRef.transform.position, pPickAgent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);

            // nNextCharacterID2 holds index 1 and nNextCharacterID1 holds index 2. A hero ID with
            // no friend controller is skipped.
            ulong nNextCharacterID2 = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(1);
            ulong nNextCharacterID1 = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(2);

            iCharacterControllerBaseInterface pFriendController = cCharacterManager.Instance.GetFriendCharacter(nNextCharacterID2);
            if (pFriendController != null)
            {
                pFriendController.m_bIsInputMoveFinash = false;
                pFriendController.SelectAttackTarget_ManualCommand(pController.mCharacterID, pController.mCharacterRootGameObjectRef.transform.position, pPickAgent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);
            }
            pFriendController = cCharacterManager.Instance.GetFriendCharacter(nNextCharacterID1);
            if (pFriendController != null)
            {
                pFriendController.m_bIsInputMoveFinash = false;
                pFriendController.SelectAttackTarget_ManualCommand(pController.mCharacterID, pController.mCharacterRootGameObjectRef.transform.position, pPickAgent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);
            }

            // These hides run once, however many friends received the command.
            UseInputFlagManager.HideDrogMove();
            UseInputFlagManager.HideMoveTargetFlag();
            UseInputFlagManager.HideAttackFlag();
            UseInputFlagManager.HideAllFlag();
            UseInputFlagManager.HideDrogFlag();
            UseInputFlagManager.HideFirePos();
            UseInputFlagManager.ShowJiHuo(pShipTransform);

            this.Finish();
        }
    }
}
