using UnityEngine;

/// <summary>
/// 战斗界面的场景特效节点：按名称显示其下的特效子节点
/// </summary>
public class HayBattleCompMgr : MonoBehaviour
{
    /// <summary>
    /// Shows the child effect with the name; it plays again when it was already showing.
    /// </summary>
    public void ShowSenceEffectByName(string _effectName)
    {
        Transform _effect = transform.Find(_effectName);
        if (_effect == null)
        {
            return;
        }
        _effect.gameObject.SetActive(false);
        _effect.gameObject.SetActive(true);
    }
}
