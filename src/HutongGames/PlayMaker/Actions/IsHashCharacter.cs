/*
 * Reports whether a friendly character with the given template ID is on the field and, if so,
 * which of the four hero positions holds it. IsHash comes from the battle progress. nPosIndex
 * comes from checking POS1 to POS4 in order, which gives 0 to 3.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class IsHashCharacter : FsmStateAction
    {
        //-------------------------
        [Tooltip("")]
        [RequiredField]
        public FsmInt nTampletCharacterId;

        [ActionSection("返回值")]
        [Tooltip("返回值场上是否有该角色")]
        [RequiredField]
        public FsmBool IsHash;

        [ActionSection("返回值")]
        [Tooltip("返回值场上该角色的索引")]
        [RequiredField]
        public FsmInt nPosIndex;
        //-------------------------
        public override void OnEnter()
        {
            // IsHash is overwritten on every entry, whether the result is true or false.
            if (GameWorld.Instance.Scene.GetBattleProgress().IsFriendByTampletId((ulong)nTampletCharacterId.Value))
            {
                IsHash.Value = true;
            }
            else
            {
                IsHash.Value = false;
            }

            // When IsHash is false, nPosIndex keeps whatever value it held before.
            if (IsHash.Value)//判断为真,再看那个id
            {
                ulong nCharacterID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
                // A hero ID of 0 marks an empty slot and is skipped, as is an ID with no
                // controller in any group.
                if (nCharacterID != 0)
                {
                    iCharacterControllerBaseInterface CharacterController = cCharacterManager.Instance.GetCharacterInAllGroup(nCharacterID);
                    if (CharacterController != null)
                    {
                        // The comparison uses the same nTampletCharacterId as the friend check
                        // above.
                        if (CharacterController.Config.mCharacterTemplateID == nTampletCharacterId.Value)
                        {
                            nPosIndex.Value = 0;
                        }
                    }
                }

                // The checks do not stop at a match, so when several slots hold the same template,
                // the last one wins. For example, matches in POS1 and POS3 leave nPosIndex at 2.
                // If IsHash is true but no slot matches, nPosIndex is left unchanged.
                nCharacterID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
                if (nCharacterID != 0)
                {
                    iCharacterControllerBaseInterface CharacterController = cCharacterManager.Instance.GetCharacterInAllGroup(nCharacterID);
                    if (CharacterController != null)
                    {
                        if (CharacterController.Config.mCharacterTemplateID == nTampletCharacterId.Value)
                        {
                            nPosIndex.Value = 1;
                        }
                    }
                }

                nCharacterID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
                if (nCharacterID != 0)
                {
                    iCharacterControllerBaseInterface CharacterController = cCharacterManager.Instance.GetCharacterInAllGroup(nCharacterID);
                    if (CharacterController != null)
                    {
                        if (CharacterController.Config.mCharacterTemplateID == nTampletCharacterId.Value)
                        {
                            nPosIndex.Value = 2;
                        }
                    }
                }

                nCharacterID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
                if (nCharacterID != 0)
                {
                    iCharacterControllerBaseInterface CharacterController = cCharacterManager.Instance.GetCharacterInAllGroup(nCharacterID);
                    if (CharacterController != null)
                    {
                        if (CharacterController.Config.mCharacterTemplateID == nTampletCharacterId.Value)
                        {
                            nPosIndex.Value = 3;
                        }
                    }
                }
            }
            this.Finish();
        }
    }
}
