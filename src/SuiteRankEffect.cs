using UnityEngine;

/// <summary>
/// 套装品阶光效：挂在模型上的一组套装光效，Ladder 表示它属于哪一档；由武器光效控制器按当前档位显示或隐藏
/// </summary>
public class SuiteRankEffect : MonoBehaviour
{
    public enum EffectLadder
    {
        None = 0,
        Low = 1,
        Middle = 2,
        High = 3,
    }

    public EffectLadder Ladder = EffectLadder.Low;

    /// <summary>
    /// Rank 0 has no effect; ranks 1-2 are low, 3-4 middle, 5 and above high.
    /// </summary>
    public static EffectLadder ConvertRankToEffectLadder(int _rank)
    {
        if (_rank <= 0)
        {
            return EffectLadder.None;
        }
        if (_rank <= 2)
        {
            return EffectLadder.Low;
        }
        if (_rank <= 4)
        {
            return EffectLadder.Middle;
        }
        return EffectLadder.High;
    }
}
