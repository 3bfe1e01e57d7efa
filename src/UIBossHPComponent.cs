/*
 * Boss version of the role HP bar. Init hooks the damp template's color-change callback to update
 * a round tag that reads "X{n}". Each damage call starts a 0.5 second linear iTween value tween
 * from 0 to 1, with update and complete callbacks named by string.
 */
using UnityEngine;

public class UIBossHPComponent : UIRoleComponent
{
    private UISprite _roundTag;

    private UILabel _roundTagLabel;

    public override void Init()
    {
        base.Init();
        
        _roundTag = this.transform.Find("RoundTag/RoundTag").GetComponent<UISprite>();
        _roundTagLabel = this.transform.Find("RoundTag/RoundTagLabel").GetComponent<UILabel>();

        ((UIBossHPDampTemplete)_hpDamp).ONHPColorChanged = _SetRoundTag;
    }

    /// <summary>
    /// 传递掉血值
    /// </summary>
    /// <param name="hp"></param>
    public override void SetDamageHP(int hp)
    {
        base.SetDamageHP(hp);
        
        _SoothDampStart();
    }

    private void _SoothDampStart()
    {
        // iTween calls _SoothDampProcess and _SoothDampEnd by name through messages on this
        // GameObject. Renaming those methods breaks the callbacks without any compile error.
        iTween.ValueTo(this.gameObject, iTween.Hash(new object[]{"from", 0.0f, //起始值
                                                "to", 1.0f,//目标值
                                                "time", 0.5f, //动画时间
                                                "easetype", iTween.EaseType.linear,//缓动动作
                                                "onupdatetarget", this.gameObject, //系统回调->更新的主体
                                                "onupdate", "_SoothDampProcess", //系统回调->更新
                                                "oncompletetarget", this.gameObject,//系统回调->完成的主体
                                                "oncomplete", "_SoothDampEnd",//系统回调->完成
                                                "ignoretimescale", false }));//是否忽略ITween缩放 
    }

    private void _SoothDampProcess(float value)
    {
  
    }

    private void _SetRoundTag(int round)
    {
        // The round is zero-based, so round 0 shows "X1" and round 2 shows "X3".
        _roundTag.spriteName = string.Format("X{0}", round+1);

        if(_roundTagLabel != null)
        {
            _roundTagLabel.text = string.Format("X{0}", round + 1);
        }
    }

    private void _SoothDampEnd()
    {
        _SoothDampProcess(0);
    }

    protected override void _SetNameVisible()
    {
        base._SetNameVisible();
        // The round tag follows the HP window's ShouldShowHP, while the round label is always
        // hidden.
        if(AllWndInstance.Instance.HPWndWndInstance.ShouldShowHP() == false)
        {
            _roundTag.gameObject.SetActive(false);
        }else
        {
            _roundTag.gameObject.SetActive(true);
        }

        _roundTagLabel.gameObject.SetActive(false  );
    }

}
