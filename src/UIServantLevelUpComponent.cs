/*
 * Drives a servant's experience bar. SetData caches the property and level and draws the bar at
 * once, while OnExpUpdateCallBack queues bar segments that the ProgressEnumerator coroutine plays
 * one after another through iTween. The queue of from/to pairs and the isEnumerator flag let one
 * coroutine at a time consume the list, and each segment that ends at a full bar restarts a
 * level-up effect. The add button opens the level-up window for servants with a non-zero ID, and a
 * tip point over it compares the player's level with the servant's. init must run before SetData,
 * because every later method uses the children it finds.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 侠客经验控制器
/// </summary>
public class UIServantLevelUpComponent : MonoBehaviour
{
    /// <summary>
    /// Latest property received; every refresh reads it, and it is passed on to the level-up
    /// window.
    /// </summary>
    private ServantInPlayerProperty servantInPlayerProperty;

    private UISlider Slider;
    private UILabel SliderLabel;

    private GameObject AddBtn; //加号按钮
    private GameObject AddBtnEnabled; //加号按钮无效
    private GameObject Point; //加号上面的提示点
    private GameObject _levelUpEffect2; //升级特效2
    private GameObject _levelUpEffect3; //升级特效3

    /// <summary>
    /// Level seen at the last SetData or experience update; OnExpUpdateCallBack subtracts it from
    /// the new level to count the levels gained.
    /// </summary>
    private int servantLevel; //当前

    /// <summary>
    /// 动画缓存队列
    /// </summary>
    private List<ProgressAnimationData> animationList = new List<ProgressAnimationData>();

    /// <summary>
    /// 标记是否正在播放动画
    /// </summary>
    private bool isEnumerator = false;


    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        Slider = transform.Find("Slider").GetComponent<UISlider>();
        SliderLabel = transform.Find("Slider/SliderLabel").GetComponent<UILabel>();
        AddBtn = transform.Find("AddBtn").gameObject;
        // Point and AddBtnEnabled are optional children. When a child is absent its field stays
        // null, and every later use checks for that.
        if (AddBtn.transform.Find("Point") != null)
        {
            Point = AddBtn.transform.Find("Point").gameObject;
        }

        if (transform.Find("AddBtnEnabled") != null)
        {
            AddBtnEnabled = transform.Find("AddBtnEnabled").gameObject;
        }

        // UP_2 replays when a bar segment fills, and UP_3 replays on each experience gain.
        _levelUpEffect2 = transform.Find("UP_2").gameObject;
        _levelUpEffect3 = transform.Find("UP_3").gameObject;
        UIEventListener.Get(AddBtn).onClick = AddBtnOnClick;
        

    }

    /// <summary>
    /// 设置侠客数据
    /// </summary>
    /// <param name="property"></param>
    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        servantLevel = servantInPlayerProperty.HeroLevel;
        // Queued segments are dropped and tweens stopped before the redraw, so an animation for
        // the previous servant cannot overwrite the new bar.
        animationList.Clear();
        iTween.Stop(gameObject); //清除冲突
        isEnumerator = false;
        initView();

        if (AllWndInstance.Instance.UIServantLevelUpWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIServantLevelUpWndInstance.SetData(servantInPlayerProperty);
        }
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    public void initView()
    {
        // An ID of 0 hides the add button and shows the disabled variant, if that variant exists.
        AddBtn.SetActive(servantInPlayerProperty.ID > 0);

        if (AddBtnEnabled != null)
        {
            AddBtnEnabled.SetActive(servantInPlayerProperty.ID == 0);
        }

        updateProgressView(false, 0);
    }

    /// <summary>
    /// 更新经验进度条
    /// </summary>
    private void updateProgressView(bool animation = true, int upLevel = 0)
    {
        // The ratio is current experience over the level's requirement: 300 of 1200 gives 0.25. A
        // requirement of 0 yields 0 instead of dividing by zero.
        long ExpValue = servantInPlayerProperty.HeroExp;
        int Level = servantInPlayerProperty.HeroLevel;
        LevelStruct kStruct = ViSealedDB<LevelStruct>.Data(Level);
        int NeedExp = kStruct.ServantExp;
        float value = 0;
        if (NeedExp > 0)
        {
            value = (float)ExpValue / NeedExp;
        }
        else
        {
            value = 0;
        }
        if (animation == true)
        {
            // When segments are pending, the new segment starts from the last queued target, so
            // consecutive updates chain instead of jumping back to the slider's current position.
            float fromValue = Slider.value;
            if (animationList.Count > 0)
            {
                fromValue = animationList[animationList.Count - 1].toProgress;
            }
            ProgressAnimationData data = new ProgressAnimationData();
            // A level gain splits the motion: with upLevel 2 and a final ratio of 0.4, the queue
            // gets from→1, 0→1 and 0→0.4. The struct is a value type, so each Add stores a copy
            // and reusing data does not change earlier entries.
            if (upLevel > 0)
            {
                data.fromProgress = fromValue;
                data.toProgress = 1;
                animationList.Add(data);
                if (upLevel > 1)
                {
                    data.fromProgress = 0;
                    data.toProgress = 1;
                    animationList.Add(data);
                }
                data.fromProgress = 0;
                data.toProgress = value;
                animationList.Add(data);

            }
            else
            {
                data.fromProgress = fromValue;
                data.toProgress = value;
                animationList.Add(data);
            }
            // Only one coroutine consumes the queue. While the object is inactive, segments wait
            // in the list until a later update starts the coroutine or SetData clears them.
            if (isEnumerator == false && gameObject.activeInHierarchy == true)
            {
                StartCoroutine(ProgressEnumerator());
            }

        }
        else
        {
            Slider.value = value;
        }

        // The label shows raw numbers, for example 300/1200.
        SliderLabel.text = string.Format("{0}/{1}", ExpValue, NeedExp);
        if (Point != null)
        {
            // The tip point shows for a servant with a non-zero ID when the player's level exceeds
            // the servant's by at least TipLevelUpValue. For player 40, servant 35 and a value of
            // 5, the test 5 < 5 is false, so the point is shown.
            Point.SetActive(servantInPlayerProperty.ID > 0 && (Player.LocalPlayer.Level - Level < ConstValue.TipLevelUpValue.Value) == false);
        }
    }

    /// <summary>
    /// 播放动画调用
    /// </summary>
    /// <param name="value"></param>
    private void onProgressUpdate(float value)
    {
        // iTween calls this by name through onupdate on each tween step, so renaming it stops the
        // bar from moving. The sound plays in unique mode on every step.
        Slider.value = value;
        //播放声音
        SoundManager.Instance.PlayUISoundUniqueMode(CommonResourceName.UISoundNames[31], 150, 1.0f, false);
        
    }

    
    /// <summary>
    /// 播放动画协程
    /// </summary>
    /// <returns></returns>
    private IEnumerator ProgressEnumerator()
    {
        isEnumerator = true;
        float effectTime = 0.25f; //每一段动画播放的时长
        while (animationList.Count > 0)
        {
            // Segments are taken from the front, so they play in the order they were queued.
            ProgressAnimationData data = animationList[0];
            animationList.RemoveAt(0);
            //清除冲突
            iTween.Stop(gameObject);
            //播放动画
            iTween.ValueTo(gameObject, iTween.Hash(
                "from", data.fromProgress,
                "to", data.toProgress,
                "time", effectTime,
                "onupdatetarget", gameObject,
                "onupdate", "onProgressUpdate",       
                "ignoretimescale", false
                ));

            //等待动画播放完毕
            yield return new WaitForSeconds(effectTime + 0.01f);
            // A segment that ends at exactly 1 marks a level boundary, so UP_2 is toggled off and
            // on to replay it.
            if (data.toProgress == 1)
            {
                //重置特效
                _levelUpEffect2.SetActive(false);
                _levelUpEffect2.SetActive(true);

            }
        }
        // The flag is cleared before the last wait, so later updates can start a fresh coroutine.
        isEnumerator = false;

        //稍后跳转到确切数值
        yield return new WaitForSeconds(effectTime);
        // Once the queue is empty, the bar snaps to the exact ratio recomputed from the current
        // property, replacing any leftover tween position.
        iTween.Stop(gameObject);
        long ExpValue = servantInPlayerProperty.HeroExp;
        int Level = servantInPlayerProperty.HeroLevel;
        LevelStruct kStruct = ViSealedDB<LevelStruct>.Data(Level);
        int NeedExp = kStruct.ServantExp;
        Slider.value = NeedExp > 0 ? (float)ExpValue / NeedExp : 0;
        yield return null;

    }

    /// <summary>
    /// 获取经验的更新回调
    /// </summary>
    /// <param name="value"></param>
    public void OnExpUpdateCallBack(ServantInPlayerProperty value)
    {
        servantInPlayerProperty = value;
        //播放经验增加动画
        _levelUpEffect3.SetActive(false);
        _levelUpEffect3.SetActive(true);

        // Levels gained since the last update: going from 10 to 12 gives 2. servantLevel then
        // moves forward, so the next call counts from here.
        int upLevel = value.HeroLevel - servantLevel;
        servantLevel = value.HeroLevel;
        updateProgressView(true, upLevel);
    }

    /// <summary>
    /// 升级回调
    /// </summary>
    /// <param name="value"></param>
    public void OnServantLevelUpCallback(ServantInPlayerProperty value)
    {
        // Unlike OnExpUpdateCallBack, this leaves servantLevel and the bar alone, so the
        // experience update still sees the level difference.
        servantInPlayerProperty = value;
        //关闭并重新打开升级特效
        _levelUpEffect2.SetActive(false);
        _levelUpEffect2.SetActive(true);
        if(Point != null)
        {
            Point.SetActive(servantInPlayerProperty.ID > 0 && (Player.LocalPlayer.Level - servantInPlayerProperty.HeroLevel < ConstValue.TipLevelUpValue.Value) == false);
        }
    }


    private void AddBtnOnClick(GameObject go)
    {
        // An ID of 0 does not open the level-up window.
        if (servantInPlayerProperty.ID == 0)
        {
            return;
        }
        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_LEVEL_UP);
        AllWndInstance.Instance.UIServantLevelUpWndInstance.SetData(servantInPlayerProperty);
    }

    /// <summary>
    /// 关闭特效
    /// </summary>
    private void OnDisable()
    {
        // The null checks cover a disable that happens before init has found the effects.
        // Switching the effects off keeps a half-played effect from reappearing on re-enable.
        if (_levelUpEffect2 != null)
        {
            _levelUpEffect2.SetActive(false);
        }

        if (_levelUpEffect3 != null)
        {
            _levelUpEffect3.SetActive(false);
        }
    }


    /// <summary>
    /// 播放进度动画用的结构
    /// </summary>
    struct ProgressAnimationData
    {
        public float fromProgress;
        public float toProgress;
    }


}
