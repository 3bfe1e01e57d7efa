using UnityEngine;

/// <summary>
/// Boss block at the top of the battle window: the HP bar ("HPSlider") and HP value ("HPLabel")
/// of the boss character, whose max HP is read when the boss is set.
/// </summary>
public class UIBattleBossComponent : MonoBehaviour
{
    private UISlider _hpSlider;
    private UILabel _hpLabel;
    private ulong _bossID = 0;
    private float _maxHP = 0f;

    public ulong BossID
    {
        get { return _bossID; }
    }

    public void init()
    {
        Transform slider = transform.Find("HPSlider");
        _hpSlider = slider != null ? slider.GetComponent<UISlider>() : null;
        Transform label = transform.Find("HPLabel");
        _hpLabel = label != null ? label.GetComponent<UILabel>() : null;
    }

    public void SetData(ulong bossID)
    {
        _bossID = bossID;
        _maxHP = 0f;
        iCharacterControllerBaseInterface boss = cCharacterManager.Instance.GetCharacterInAllGroup(bossID);
        if (boss != null)
        {
            _maxHP = boss.MaxHP;
            SetHP((int)boss.HP);
        }
    }

    public void SetHP(int hp)
    {
        if (_hpSlider != null)
        {
            _hpSlider.value = _maxHP > 0f ? Mathf.Clamp01(hp / _maxHP) : 0f;
        }
        if (_hpLabel != null)
        {
            _hpLabel.text = hp.ToString();
        }
    }
}
