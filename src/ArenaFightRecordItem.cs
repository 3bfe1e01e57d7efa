/*
 * Fills one row of an arena fight record from a PlayerArenaBattleProperty: the opponent's name and
 * level, a hero head built from the target template, a relative time text, the rank change with
 * colour and arrow, and a win or loss sprite. SetData looks up the child widgets on its first call
 * and reuses them afterwards, so the same row can be filled again for another record. Both the
 * share and playback buttons are wired to the same handler, which shows a touch notice with a
 * fixed text.
 */
using System;
using UnityEngine;

public class ArenaFightRecordItem : MonoBehaviour
{
    private GameObject _shareBrn;
    private GameObject _playbackBtn;

    private UILabel _nameLabel;
    private UILabel _levelLabel;
    private UILabel _timeLabel;
    private UILabel _rankLabel;

    private UITexture _iconSprite;
    private UISprite _resultSprite;
    private UISprite _arrowSprite;
    private GameObject _headObject;

    /// <summary>
    /// Children are found by fixed names under this transform, and a missing child throws at
    /// GetComponent. The icon texture is hidden here and nothing in this class turns it back on;
    /// the head object from initHeadView is shown instead.
    /// </summary>
    private void _InitView()
    {
        _nameLabel = transform.Find("Name").GetComponent<UILabel>();
        _levelLabel = transform.Find("Level").GetComponent<UILabel>();
        _timeLabel = transform.Find("Time").GetComponent<UILabel>();
        _rankLabel = transform.Find("Rank").GetComponent<UILabel>();

        _iconSprite = transform.Find("Icon").GetComponent<UITexture>();
        _iconSprite.gameObject.SetActive(false);
        _resultSprite = transform.Find("Result").GetComponent<UISprite>();
        _arrowSprite = transform.Find("Arrow").GetComponent<UISprite>();

        _shareBrn = transform.Find("Share").gameObject;
        _playbackBtn = transform.Find("PlayBack").gameObject;

        UIEventListener.Get(_playbackBtn).onClick = _PlayBackBtnOnClick;
        UIEventListener.Get(_shareBrn).onClick = _PlayBackBtnOnClick;
    }

    public void SetData(PlayerArenaBattleProperty property)
    {
        // _nameLabel doubles as the flag for whether _InitView has run, so widget lookup and click
        // wiring happen once per row.
        if (_nameLabel == null)
            _InitView();

        _nameLabel.text = property.Name;
        _levelLabel.text = property.Level.ToString();
        initHeadView(property.TargetTemplateID);
        _SetTimeLabel(property.Time);
        _SetResultInfo(property.DeltaRank);
        _SetResultSprite(property.FightResult);
    }

    private void _SetResultSprite(int result)
    {
        // A FightResult of 0 selects the "Bai" sprite; every other value, including negatives,
        // selects "Sheng".
        if(result == 0)
            _resultSprite.spriteName = "Bai";
        else
            _resultSprite.spriteName = "Sheng";
    }

    private void _SetResultInfo(int deltaRank)
    {
        _rankLabel.gameObject.SetActive(true);
        _arrowSprite.gameObject.SetActive(true);
        // A negative delta prints its absolute value in green with the XiaJiang arrow, and a
        // positive one prints in red with ShangSheng; e.g. -3 shows 3 in green. The [rrggbb]...[-]
        // wrapper is NGUI's inline colour markup.
        if (deltaRank < 0)
        {
            _rankLabel.text = string.Format("[00ff00]{0}[-]", Math.Abs(deltaRank));
            _arrowSprite.spriteName = "XiaJiang";
        }
        else if (deltaRank > 0)
        {
            _rankLabel.text = string.Format("[ff0000]{0}[-]", deltaRank);
            _arrowSprite.spriteName = "ShangSheng";
        }
        else
        {
            // The label and arrow are turned back on above when a reused row gets a nonzero delta.
            _rankLabel.gameObject.SetActive(false);
            _arrowSprite.gameObject.SetActive(false);
        }
    }

    private void _SetTimeLabel(long timeValue)
    {
        long now = ViTimerInstance.Time1970;
        // The difference is cast to int before it is stored back as long, and is then divided by
        // 100. The bucket tests below work on that scaled value; e.g. 7300 gives 7300/86400 = 0
        // days and 7300/3600 = 2, so the text from entry 103810 is formatted with 2.
        long time = (int)(now - timeValue);
        time = time / 100;

        // Buckets are tried from largest to smallest, and integer division drops the remainder, so
        // 90000 shows 1 day. When the scaled value is zero or negative, no branch matches and the
        // label keeps its previous text.
        if (time / (3600 * 24) > 0)                         //算的是相差的天数
            _timeLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103800).Name, time / (3600*24));
        else if (time / 3600 > 0)                           //算的是相差的小时数
            _timeLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103810).Name, time / 3600);
        else if (time / 60 > 0)
            _timeLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103820).Name, time / 60);
        else if (time % 60 > 0)
            _timeLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103830).Name, time % 60);
    }

    private void _PlayBackBtnOnClick(GameObject go)
    {
        // The resident touch-notice window is activated first, then its instance shows text 103840
        // with string.Empty as the first argument.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(
            string.Empty, ViSealedDB<UITextStruct>.GetData(103840).Name);
    }

    private void _ShareBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(
            string.Empty, ViSealedDB<UITextStruct>.GetData(103840).Name);
    }

    /// <summary>
    /// Each call destroys the head made by the previous call before creating a new one under this
    /// transform, so refilling a reused row keeps a single head. Unity's Destroy takes effect at
    /// the end of the frame, so the old and new heads exist together for that frame.
    /// </summary>
    private void initHeadView(uint servantTemplateId)
    {
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        UICommonItemHeadComponent itemHeadComponent = null;
        if (_headObject != null)
            Destroy(_headObject);
        GameObject headObject = UICommonItemHeadComponent.CreateItemGameObject(this.transform);
        _headObject = headObject;
        headObject.transform.localScale = new Vector3(1f, 1f, 1f);
        headObject.transform.localPosition = new Vector3(-125f, 16f, 0f);
        itemHeadComponent = headObject.GetComponent<UICommonItemHeadComponent>();
        itemHeadComponent.SetData(
            GameItemType.GAME_ITEM_TYPE_HERO,
            hero.ID,
            true,
            -1,
            1);
    }
}
