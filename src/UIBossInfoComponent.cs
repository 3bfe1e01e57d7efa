/*
 * Boss intro panel. initView shows the panel, fills in the monster's name and note, and starts a
 * chain of tweens. The two ShuiMo begin tweens play together, and each one's finish starts its end
 * tween. The finish of the upper one also starts the text tweens: name begin, name end,
 * description begin, description end. The last step starts a three-second countdown. While the
 * countdown runs, Update keeps the HP HUD hidden and sends LevelEvent_MovieDialogIsFinished when
 * it reaches zero. The skip button sends that event at once and stops the countdown.
 */
using UnityEngine;

public class UIBossInfoComponent : BaseWinPanel
{
    /// <summary>
    /// Gates the countdown in Update.
    /// </summary>
    private bool BeginTime = false;
    /// <summary>
    /// Stops the tween chain from restarting the countdown after a skip, so the finish event is not
    /// sent a second time.
    /// </summary>
    private bool _skipped = false;
    private float waitTime;

    private MonsterBasic _monster;
    private UILabel _nameLabel;
    private UILabel _DesLabel;
    private GameObject _shuimoUp;
    private GameObject _shuimoDown;
    private GameObject SkipBtn;
    public override void Show()
    {
        base.Show();
    }

    public override void  Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _nameLabel = this.transform.Find("AnchorLeft/TextWidget/Name").GetComponent<UILabel>();
        _DesLabel = this.transform.Find("AnchorLeft/TextWidget/Des").GetComponent<UILabel>();
        _shuimoUp = this.transform.Find("AnchorCenter/ShuiMo/ShuiMoUp").gameObject;
        _shuimoDown = this.transform.Find("AnchorCenter/ShuiMo/ShuiMoDown").gameObject;
        SkipBtn = this.transform.Find("AnchorCenter/SkipBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(SkipBtn).onClick = ClickEvent;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void ClickEvent(GameObject go)
    {
        BeginTime = false;
        _skipped = true;
        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_MovieDialogIsFinished);
    }

    public void initView(MonsterBasic monster)
    {
        Show();
        _monster = monster;
        initLabel();
        BeginTime = false;
        _skipped = false;
        PlayShuiMoAnimation();
    }

    private void PlayTextAnimation()
    {
        TweenScale[] namelabel = _nameLabel.GetComponents<TweenScale>();
        TweenScale tweenNameBeginScale = null;
        TweenScale tweenNameEndScale = null;
        for (int i =0;i<namelabel.Length;i++)
        {
            // Group 0 marks the begin tween and group 1 the end tween. If several tweens share a
            // group, the last one wins. A missing group leaves null, which makes the chain below
            // throw.
            if (namelabel[i].tweenGroup == 0)
            {
                tweenNameBeginScale = namelabel[i];
            }
            else if (namelabel[i].tweenGroup == 1)
            {
                tweenNameEndScale = namelabel[i];
            }
        }

        TweenScale[] contentlabel = _DesLabel.GetComponents<TweenScale>();
        TweenScale tweenDesBeginScale = null;
        TweenScale tweenDesEndScale = null;
        for (int i = 0; i < contentlabel.Length; i++)
        {
            if (contentlabel[i].tweenGroup == 0)
            {
                tweenDesBeginScale = contentlabel[i];
            }
            else if (contentlabel[i].tweenGroup == 1)
            {
                tweenDesEndScale = contentlabel[i];
            }
        }

        tweenNameBeginScale.onFinished.Add(new EventDelegate(delegate ()
        {
            // The end tween is started by enabling it rather than by PlayForward.
            tweenNameEndScale.enabled = true;
            tweenNameEndScale.onFinished.Add(new EventDelegate(delegate ()
            {

                tweenDesBeginScale.PlayForward();
                tweenDesBeginScale.onFinished.Add(new EventDelegate(delegate ()
                {
                    tweenDesEndScale.enabled = true;
                    // If skip was pressed during the animation, BeginTime stays false.
                    BeginTime = !_skipped;
                    waitTime = 3f;
                }));
            }));
        }));

        tweenNameBeginScale.PlayForward();


    }

    private void PlayShuiMoAnimation()
    {
        TweenPosition[] up = _shuimoUp.GetComponents<TweenPosition>();
        TweenPosition tweenShuiMoUpBegin = null;
        TweenPosition tweenShuiMoUpend = null;
        for (int i = 0; i< up.Length;i++)
        {
            if (up[i].tweenGroup == 0)
            {
                tweenShuiMoUpBegin = up[i];
            }else if (up[i].tweenGroup == 1)
            {
                tweenShuiMoUpend = up[i];
            }
        }

        if(tweenShuiMoUpBegin != null)
        {
            // Callbacks are cleared before one is added, so calling initView again does not stack
            // handlers.
            tweenShuiMoUpBegin.onFinished.Clear();
            tweenShuiMoUpBegin.onFinished.Add(new EventDelegate(delegate ()
            {
            tweenShuiMoUpend.onFinished.Clear();
            tweenShuiMoUpend.onFinished.Add(new EventDelegate(delegate ()
            {

            }));
                // The end tween is reset so it replays from its start. The text animation begins
                // at the same moment.
                tweenShuiMoUpend.ResetToBeginning();
                tweenShuiMoUpend.PlayForward();

                PlayTextAnimation();

            }));
        }


        TweenPosition[] down = _shuimoDown.GetComponents<TweenPosition>();
        TweenPosition tweenShuiMoDownBegin = null;
        TweenPosition tweenShuiMoDownend = null;
        for (int i = 0; i < down.Length; i++)
        {
            if (down[i].tweenGroup == 0)
            {
                tweenShuiMoDownBegin = down[i];
            }
            else if (down[i].tweenGroup == 1)
            {
                tweenShuiMoDownend = down[i];
            }
        }

        if (tweenShuiMoDownBegin != null)
        {
            tweenShuiMoDownBegin.onFinished.Clear();
            tweenShuiMoDownBegin.onFinished.Add(new EventDelegate(delegate ()
            {
                tweenShuiMoDownend.ResetToBeginning();
                tweenShuiMoDownend.PlayForward();
            }));
        }

        // Both begin tweens are reset and then played together. Their finishes drive the rest of
        // the chain.
        tweenShuiMoUpBegin.ResetToBeginning();
        tweenShuiMoDownBegin.ResetToBeginning();
        tweenShuiMoUpBegin.PlayForward();
        tweenShuiMoDownBegin.PlayForward();

    }

    private void initLabel()
    {
        _nameLabel.text = _monster.Name;
        _DesLabel.text = _monster.Note;
    }

    void Update()
    {
        if (BeginTime)
        {
            // During the countdown the HP window's HUD is deactivated on every frame it is found
            // active.
            if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
            {
                if (AllWndInstance.Instance.HPWndWndInstance.HudComp.gameObject.activeSelf)
                {
                    AllWndInstance.Instance.HPWndWndInstance.HudComp.gameObject.SetActive(false);
                }
            }
            // With waitTime at 3 and 60 frames per second, about 0.0167 is subtracted per frame.
            // The event goes out on the first frame where waitTime is 0 or below, roughly 180
            // frames later.
            if (waitTime > 0)
            {
                waitTime -= Time.deltaTime;
            }else
            {
                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_MovieDialogIsFinished);
                // Clearing the flag sends the event only once per intro.
                BeginTime = false;
            }
        }
    }

}
