/*
 * Both ShowSuccess overloads record the drop list and pass the money and exp to _ShowResult, which
 * toggles the win and fail panels and writes both labels; ShowFail writes 0 to each. SetData only
 * stores the result and shows nothing. Missing child paths are skipped silently.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel of the cave settlement window. A win shows "Board/WinPanel" with the money on
/// "Board/NormalRewards/Coin/Label" and the exp on "Board/Exp/Label"; a loss shows
/// "Board/FailPanel".
/// </summary>
public class UISettleCaveComponent : BaseSubPanelComp
{
    private ClearSpaceResultProperty _rewardsData;
    private List<BattleDropProperty> _rewards = new List<BattleDropProperty>();
    /// <summary>
    /// Starts true, so IsSuccess reports success before any result has been shown.
    /// </summary>
    private bool _isSuccess = true;

    public bool IsSuccess
    {
        get { return _isSuccess; }
    }

    public List<BattleDropProperty> Rewards
    {
        get { return _rewards; }
    }

    public void SetData(ClearSpaceResultProperty data)
    {
        // Rewards is not touched here; it keeps the list from the last ShowSuccess.
        _rewardsData = data;
    }

    public void ShowSuccess(ClearSpaceResultProperty data)
    {
        _rewardsData = data;
        // A null drop list becomes an empty list, so Rewards is never null after a success.
        _rewards = data.BattleDropPropertyList ?? new List<BattleDropProperty>();
        _ShowResult(true, data.RewaredMoney, data.PlayerExp);
    }

    public void ShowSuccess(int jinBi, int exp, List<BattleDropProperty> rewards)
    {
        _rewards = rewards ?? new List<BattleDropProperty>();
        _ShowResult(true, jinBi, exp);
    }

    public void ShowFail()
    {
        // Rewards keeps the list from the last success.
        _ShowResult(false, 0, 0);
    }

    private void _ShowResult(bool success, int jinBi, int exp)
    {
        _isSuccess = success;
        _SetActive("Board/WinPanel", success);
        _SetActive("Board/FailPanel", !success);
        _SetLabel("Board/NormalRewards/Coin/Label", jinBi.ToString());
        _SetLabel("Board/Exp/Label", exp.ToString());
    }

    private void _SetActive(string path, bool active)
    {
        Transform trans = transform.Find(path);
        if (trans != null)
        {
            trans.gameObject.SetActive(active);
        }
    }

    private void _SetLabel(string path, string text)
    {
        Transform trans = transform.Find(path);
        if (trans != null)
        {
            trans.GetComponent<UILabel>().text = text;
        }
    }
}
