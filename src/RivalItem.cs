/*
 * Shows one arena opponent. Awake finds child widgets by fixed paths and wires up the challenge
 * button and the head container. SetData fills the name, power and rank and builds a fresh hero
 * head. A tap on the head invokes RivalInfo, and the challenge tap runs the checks that lead to
 * the formation window.
 */
using UnityEngine;

public class RivalItem : MonoBehaviour
{
    // events ////////////////////////////////
    public delegate void ShowRivalInfo(ArenaRankProperty property);

    /// <summary>
    /// Invoked with the current opponent when the head is tapped; when unset, the tap does nothing.
    /// </summary>
    public ShowRivalInfo RivalInfo;
    // members ////////////////////////////////
    private GameObject _challengeBtn;
    private GameObject _qiangdi;
    private UILabel _nameLabel;
    private UILabel _powerLabel;
    private UILabel _rankingLabel;

    private ArenaRankProperty _property;

    private GameObject HeadContainer;

    private void Awake()
    {
        // Child paths are fixed names, so the prefab must contain each of them.
        _challengeBtn =
            transform.Find("ChallengeBtn").gameObject;
        HeadContainer
            = transform.Find("HeadContainer").gameObject;
        _nameLabel = transform.Find("Name").GetComponent<UILabel>();
        _powerLabel = transform.Find("Power/Power").GetComponent<UILabel>();
        _rankingLabel = transform.Find("Ranking").GetComponent<UILabel>();
        _qiangdi = transform.Find("Qiangdi").gameObject;
        AddEventListener();
    }

    private void AddEventListener()
    {
        UIEventListener.Get(_challengeBtn).onClick = _ChallengeBtnOnClick;
        UIEventListener.Get(HeadContainer).onClick = _IconOnClick;
    }

    private void _IconOnClick(GameObject go)
    {
        if (RivalInfo != null)
        {
            RivalInfo(_property);
        }
    }

    /// <summary>
    /// A running cooldown shows notice 340 and no remaining battles shows 341. Otherwise the
    /// formation window is set up against this opponent.
    /// </summary>
    private void _ChallengeBtnOnClick(GameObject go)
    {
        int leftTime = 0;
        LocalPlayerControler.GetArenaCDTime(out leftTime);
        if (leftTime > 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                ViSealedDB<UITextStruct>.Data(340).Name);
        }
        else if (LocalPlayerControler.Instance.PlayerLeftPVPBattleCount() <= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                                ViSealedDB<UITextStruct>.Data(341).Name);
        }
        else
        {
            AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_ARENA, (uint)ConstValue.ArenaSpaceID.Value, _property.PlayerID, _property.ArenaRank);
            AllWndInstance.Instance.PvpWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
    }

    /// <summary>
    /// Shown when the opponent's level is more than two above the player's. For a player at level
    /// 20, an opponent at 23 shows it and one at 22 does not.
    /// </summary>
    private void _SetQiangDi()
    {
        // 比玩家等级高３级的对手打不了，显示强敌信息
        _qiangdi.SetActive(Player.LocalPlayer.Property.Level.Value + 2 < _property.PlayerLevel);
    }

    public void SetData(ArenaRankProperty property)
    {
        _property = property;
        HeroStruct heroInfo = ViSealedDB<HeroStruct>.Data(property.ServantTemplateID);

        _nameLabel.text = property.PlayerName;
        _powerLabel.text = _property.FightPower.ToString();
        _rankingLabel.text = _property.ArenaRank.ToString();
        _SetQiangDi();

        //destroy件容器中其余所有子物体
        int childNum = HeadContainer.transform.childCount;
        // Walks from the last child to the first, clearing the container so that only the head
        // created below remains.
        for (int i = childNum - 1; i > -1; i--)
        {
            GameObject item = HeadContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(item);
        }


        // The head is created without a parent and then attached with unit scale and zero offset,
        // so it sits at the container's origin.
        GameObject headGo = UICommonItemHeadComponent.CreateItemGameObject(null);
        headGo.transform.parent = HeadContainer.transform;
        headGo.transform.localScale = Vector3.one;
        headGo.transform.localPosition = Vector3.zero;

        UICommonItemHeadComponent head
            = headGo.transform.GetComponent<UICommonItemHeadComponent>();
        // Shows the servant template at the opponent's level, with 0 passed as the star value.
        head.SetData(GameItemType.GAME_ITEM_TYPE_HERO
            , (int)property.ServantTemplateID, true, -1, 1
            , 0, property.PlayerLevel);
    }
}
