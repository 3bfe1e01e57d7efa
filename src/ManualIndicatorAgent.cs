using UnityEngine;

/// <summary>
/// 手动控制指示器（脚下光圈）：按给定颜色显示
/// </summary>
public class ManualIndicatorAgent : MonoBehaviour
{
    public iCharacterControllerBaseInterface Owner;

    /// <summary>
    /// Tints every renderer of the indicator and shows it.
    /// </summary>
    public void ShowIndicator(Color _maskColor)
    {
        Renderer[] _renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < _renderers.Length; ++i)
        {
            if (_renderers[i].material != null)
            {
                _renderers[i].material.color = _maskColor;
            }
        }
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }
}
