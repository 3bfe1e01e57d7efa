/*
 * Creates a scene dummy character by name through LevelMainLogicModule, stores it in
 * GameObjectRefence, then sets up its CharacterShow child and its shadow casting. A None, null or
 * empty name finishes without creating anything and leaves GameObjectRefence untouched. When
 * RenderQualityManager does not report the high quality level, IsShowShadow is ignored and the
 * character gets the same setup as when IsShowShadow is true. Only direct children of the root are
 * checked for a SkinnedMeshRenderer, so deeper renderers keep their shadow settings.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class CreateSceneDummyCharacterObject : FsmStateAction
    {
        //-------------------------
        [Tooltip("")]
        [RequiredField]
        public FsmString DummyCharacterName;

        [Tooltip("")]
        [RequiredField]
        public FsmBool IsShowShadow;

        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;
        //-------------------------
        public override void OnEnter()
        {
            if (this.DummyCharacterName.IsNone)
            {
                this.Finish();
                return;
            }

            //检查ObjectName的值是否可行。
            if (this.DummyCharacterName.Value == null)
            {
                this.Finish();
                return;
            }

            if (this.DummyCharacterName.Value == string.Empty)
            {
                this.Finish();
                return;
            }

            // The result is stored before the null check, so a failed creation leaves
            // GameObjectRefence holding null rather than its previous value.
            GameObjectRefence.Value = LevelMainLogicModule.CreateSceneDummyCharacter(DummyCharacterName.Value);

            if (GameObjectRefence.Value == null)
            {
                this.Finish();
                return;
            }

            // Below high quality, CharacterShow is shown and shadow casting is switched off on the
            // direct children, whatever IsShowShadow holds.
            if (!RenderQualityManager.IsHighLevel())
            {
                // Find with a plain name only looks at direct children, and a missing
                // CharacterShow is skipped without error.
                Transform Tra = GameObjectRefence.Value.transform.Find("CharacterShow");
                if (null != Tra)
                {
                    Tra.gameObject.SetActive(true);
                }

                foreach (Transform child in GameObjectRefence.Value.transform)
                {
                    SkinnedMeshRenderer pRenderTmp = child.GetComponent<SkinnedMeshRenderer>();
                    if (null == pRenderTmp)
                        continue;

                    pRenderTmp.castShadows = false;
                }
                this.Finish();
                return;
            }

            if (null != GameObjectRefence.Value)
            {
                // When true, CharacterShow is activated and the direct children's skinned meshes
                // stop casting shadows. When false, CharacterShow is hidden and those meshes cast
                // shadows.
                if (IsShowShadow.Value)
                {
                    Transform Tra = GameObjectRefence.Value.transform.Find("CharacterShow");
                    if (null != Tra)
                    {
                        Tra.gameObject.SetActive(true);
                    }

                    foreach (Transform child in GameObjectRefence.Value.transform)
                    {
                        SkinnedMeshRenderer pRenderTmp = child.GetComponent<SkinnedMeshRenderer>();
                        if (null == pRenderTmp)
                            continue;

                        pRenderTmp.castShadows = false;
                    }
                }
                else
                {
                    Transform Tra = GameObjectRefence.Value.transform.Find("CharacterShow");
                    if (null != Tra)
                    {
                        Tra.gameObject.SetActive(false);
                    }

                    foreach (Transform child in GameObjectRefence.Value.transform)
                    {
                        SkinnedMeshRenderer pRenderTmp = child.GetComponent<SkinnedMeshRenderer>();
                        if (null == pRenderTmp)
                            continue;

                        pRenderTmp.castShadows = true;
                    }
                }
            }
            this.Finish();
        }
    }
}
