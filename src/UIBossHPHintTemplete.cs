/// <summary>
/// Boss HP hint that adds a round tag to the HP-with-buff bar. Init routes the damp's colour-change
/// event to _SetRoundTag, and SetHPStyle calls it too. The tag is hidden while GameWorld reports
/// IsGuaJi. It shows sprite "X" plus round+1, so round 0 gives "X1".
/// </summary>
public class UIBossHPHintTemplete : HPBuffComponet
{
    public UIBossHPHintTemplete()
    {
    }
    protected UISprite _timesTagSprite = null;
    public override void Init()
    {
        base.Init();
        (_hpDamp as UIBossHPDampTemplete).ONHPColorChanged = _SetRoundTag;
        _timesTagSprite = transform.Find("RoundTag/RoundTag").GetComponent<UISprite>();
    }

    /// <summary>
    /// Starts at -1 so the first call always writes the sprite name.
    /// </summary>
    int _currRound = -1;
    void _SetRoundTag(int round)
    {
        if (_timesTagSprite != null)
        {
            if(GameWorld.Instance.IsGuaJi())
            {
                _timesTagSprite.gameObject.SetActive(false);
            }
            else
            {
                _timesTagSprite.gameObject.SetActive(true);
            }
            if (_currRound != round)
            {
                _timesTagSprite.spriteName = string.Format("X{0}", (round + 1).ToString());
                _currRound = round;
            }
        }
    }

    public override void SetHPStyle(int color)
    {
        base.SetHPStyle(color);
        _SetRoundTag(color);
    }
}
