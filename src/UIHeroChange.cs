/*
 * Shows a short-lived tip when a boss or hero is killed or a servant gets on. Show fills an icon,
 * a name and a message for the ChangeType. It then starts a coroutine that waits for the tip's
 * slot, plays the child tweens and destroys the tip. A static last-show time shared by all
 * instances spaces tips at least interval seconds apart.
 */
using UnityEngine;
using System.Collections;

public class UIHeroChange : MonoBehaviour
{
    [SerializeField]
    Transform iconTrans;

    [SerializeField]
    UILabel infoLabel;

    [SerializeField]
    UILabel nameLabel;

    [SerializeField, Header("多个提示之间的时间间隔")]
    float interval = 1;
    [SerializeField, Header("显示多久")]
    float alivePeriod = 1;

    ChangeType type = ChangeType.None;
    /// <summary>
    /// Static, so every tip instance queues against the same schedule.
    /// </summary>
    static float lastShowTime = 0;

    static uint LastServantTempalteID = 0;

    public enum ChangeType
    {
        None,
        BossKilled,
        RivalHeroKilled,
        ServantKilled,
        ServantGetOn,
    }

    public void Show(ChangeType _type, uint templateID, uint otherTemplateID)
    {
        // A new head icon is created under iconTrans on each call.
        var iconGo = UICommonItemHeadComponent.CreateItemGameObject(iconTrans).GetComponent<UICommonItemHeadComponent>();
        gameObject.SetActive(true);
        type = _type;
        switch (type)
        {
            case ChangeType.BossKilled:
                MonsterBasic mst_basic = ViSealedDB<MonsterBasic>.Data(templateID);
                // When the template is missing from the database, Show returns before any text is
                // set or the coroutine starts.
                if (mst_basic == null)
                {
                    return;
                }
                nameLabel.text = mst_basic.Name;
                iconGo.SetHeadIcon(mst_basic.IconName);

                iconGo.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)templateID, true);
                break;
            case ChangeType.RivalHeroKilled:
            case ChangeType.ServantKilled:
            case ChangeType.ServantGetOn:
                HeroStruct _herostruct = ViSealedDB<HeroStruct>.Data(templateID);
                if (_herostruct == null)
                {
                    return;
                }
                nameLabel.text = _herostruct.Name;


                break;
        }

        // Message text comes from a UI text entry for each type, and the boolean passed to the
        // icon differs by type.
        switch (type)
        {
            case ChangeType.BossKilled:
                infoLabel.text = ActivityHelper.GetStrFromUITextStruct(492);
                break;
            case ChangeType.RivalHeroKilled:
                infoLabel.text = ActivityHelper.GetStrFromUITextStruct(493);
                iconGo.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)templateID, false);

                break;
            case ChangeType.ServantKilled:
                infoLabel.text = ActivityHelper.GetStrFromUITextStruct(494);
                iconGo.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)templateID, false);

                break;
            case ChangeType.ServantGetOn:
                infoLabel.text = ActivityHelper.GetStrFromUITextStruct(495);
                iconGo.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)templateID, true);

                break;
        }


        StartCoroutine(_Show_Coroutine(templateID));
    }

    /// <summary>
    /// Once Show has set a type, disabling the tip destroys it, so a hidden tip is never reused.
    /// </summary>
    void OnDisable()
    {
        if (type != ChangeType.None)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator _Show_Coroutine(uint templateID)
    {
        var panel = GetComponent<UIPanel>();
        // The panel starts invisible, and the tweens that are active stay stopped until the tip's
        // slot comes.
        panel.alpha = 0;
        var tweens = GetComponentsInChildren<UITweener>();
        foreach (var item in tweens)
        {
            item.enabled = false;
        }

        // Waits one frame for a servant getting on, or for a repeat of the last template id.
        if (type == ChangeType.ServantGetOn || templateID == LastServantTempalteID)
        {
            yield return null;
        }
        LastServantTempalteID = templateID;

        #region 检查多个提示之间的时间间隔
        // With an interval of 1: if the last show was at 10 and it is now 10.3, the tip waits 0.7
        // and moves the last show to 11. A tip arriving at 10.5 then waits 1.5 and moves it to 12,
        // so tips queue one interval apart.
        if (Time.unscaledTime - lastShowTime < interval)
        {
            float timeDelay = 0;

            timeDelay = interval - (Time.unscaledTime - lastShowTime);
            lastShowTime += interval;

            while (timeDelay > 0)
            {
                timeDelay -= Time.unscaledDeltaTime;
                yield return null;
            }

        }
        else
        {
            lastShowTime = Time.unscaledTime;
        }
        #endregion

        // Each tween, including those on inactive children, restarts from its beginning.
        foreach (var item in gameObject.GetComponentsInChildren<UITweener>(true))
        {
            item.ResetToBeginning();
            item.enabled = true;
        }

        // The tip lives alivePeriod seconds of unscaled time, so a changed timeScale doesn't
        // stretch it.
        float timer = alivePeriod;

        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            yield return null;
        }

        Destroy(gameObject);
    }

}
