/*
 * Shows a given set of effect objects under this node and switches their whole hierarchy between
 * NGUI-panel rendering and plain scene rendering.
 */
using UnityEngine;

public class LadderEffectControl : MonoBehaviour
{
    protected GameObject[] showingEffect;
    private void ClearEffect()
    {
        // Only direct children are hidden, whatever was passed in last time.
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
        showingEffect = null;
    }
    protected void SetEffect(GameObject[] showEffect, bool uiMode)
    {
        ClearEffect();
        // Searches this object and its parents for the nearest NGUI panel.
        UIPanel nguiPanel  = GetComponentInParent<UIPanel>();

        showingEffect = showEffect;
        if (showingEffect != null)
        {
            foreach (var go in showingEffect)
            {
                if (go == null)
                {
                    continue;
                }
                go.SetActive(true);
                // Passing true includes inactive descendants and the object itself, so every node
                // gets the same setup.
                var transforms = go.GetComponentsInChildren<Transform>(true);
                foreach (var tran in transforms)
                {
                    if (tran)
                    {
                        // UI mode needs a panel; with uiMode true but no panel, the else branch
                        // restores plain rendering.
                        if (uiMode && nguiPanel)
                        {
                            UIRenderQueue rq = tran.GetComponent<UIRenderQueue>();
                            if (!rq)
                            {
                                rq = tran.gameObject.AddComponent<UIRenderQueue>();
                            }
                            if (rq)
                            {
                                rq.enabled = true;
                                rq.RenderRoot = nguiPanel;
                                // Each node gets a UIRenderQueue tied to the panel with
                                // renderQueue 2 and moves to the NGUI layer.
                                rq.renderQueue = 2;
                            }
                            tran.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                        }
                        else
                        {
                            UIRenderQueue rq = tran.GetComponent<UIRenderQueue>();
                            if (rq)
                            {
                                rq.enabled = false;
                            }
                            // Plain mode turns off any existing UIRenderQueue and puts the node on
                            // layer 0.
                            tran.gameObject.layer = 0;
                        }
                    }
                }
            }
        }
    }
}
