/*
 * Displays one rival in a grab list: the mental book the rival holds, an icon for it and the point
 * reward for its rank. Init must run before SetData, because AddReference looks up the labels and
 * reward container by child path, and SetData writes into them. The reward icon is created on the
 * first SetData and reused on later calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 同级玩家item
/// </summary>
public class UISelectRivalItemComponent : MonoBehaviour
{
    private UIDelegate.Dele<System.Object> _grabDele;//抢玩家回调
    private UILabel _combatEffectiveNessLabel;//战斗力标签
    private UILabel labelName;
    private GameObject _grabBtn;//抢玩家按钮
    private RobFightPlayer _data;
    private GameObject HeadContainer;// 心法模板长容器
    private GameObject goRefreshEffect; // 刷新特效
    private UICommonItemHeadComponent mentalReward; //心法奖励

    private Transform containerReward; //奖励Cell容器

    private UITexture textureRivalIcon;

    private UILabel labelPointReward;
    private UILabel labelMentalName;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        this.AddReference();
        this.AddEventListener();
    }

    /// <summary>
    /// 添加引用
    /// </summary>
    public void AddReference()
    {
        Transform trans = this.transform;

        // Child paths are fixed. Find returns null when a child is missing, and then the chained
        // GetComponent or gameObject access throws.
        textureRivalIcon = trans.Find("RivalInfo/Icon").GetComponent<UITexture>();

        goRefreshEffect = this.transform.Find("Effect_xinfaqiangduo").gameObject;
        containerReward = this.transform.Find ("RewardContainer");

        labelPointReward = containerReward.Find ("LabelPointReward").GetComponent<UILabel> ();
        labelMentalName = containerReward.Find ("LabelMentalName").GetComponent<UILabel> ();
    }

    /// <summary>
    /// 是否可见
    /// </summary>
    public bool visible
    {
        // Reads and writes the GameObject's own active flag, so the getter can be true while a
        // parent is inactive.
        set
        {
            this.gameObject.SetActive(value);
        }

        get
        {
            return this.gameObject.activeSelf;
        }
    }
    /// <summary>
    /// 添加事件监听
    /// </summary>
    public void AddEventListener()
    {
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    public void RemoveEventListener()
    {
    }
    private bool isCanSweep()
    {
        // True when the player's VIP level reaches ConstValue.MentalSweepVipLimit.
        return Player.LocalPlayer.Property.VIPLevel >= ConstValue.MentalSweepVipLimit;
    }
    /// <summary>
    /// 对排行中的玩家数据赋值
    /// </summary>
    /// <param name="playerData"></param>
    public void SetData(RobFightPlayer playerData)
    {
        _data = playerData;

        // MentalTemplateID picks the mental book row. Its name and ID feed the label and the icon,
        // and its MentalRankValue selects the point reward.
        MentalBookStruct mentalStruct = ViSealedDB<MentalBookStruct>.Data (_data.MentalTemplateID);
        labelMentalName.text = mentalStruct.Name;
        // The icon is built once under containerReward at the origin with unit scale. Later calls
        // only re-enable it and set the new ID on the same component.
        if (mentalReward == null) 
        {
            GameObject goLeft = UICommonItemHeadComponent.CreateItemGameObject(containerReward, GameItemType.GAME_ITEM_TYPE_MENTAL, mentalStruct.ID, 0, true, true, 0, 0, -1, false, false);

            goLeft.SetActive (true);
            goLeft.transform.localScale = new Vector3 (1f, 1f, 1f);
            goLeft.transform.localPosition = new Vector3 (0f, 0f, 0f);
            mentalReward = goLeft.transform.GetComponent<UICommonItemHeadComponent>();
        } 
        else 
        {
            mentalReward.gameObject.SetActive (true);
            mentalReward.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, mentalStruct.ID, true, -1, 1, 0, 0, false, false);
        }
        // Runs on both the create and the reuse path, so the tip state is set the same way every
        // time.
        mentalReward.ShowBetterMentalTipView (0);


        int rewardPoint = this.getPointReward (mentalStruct.MentalRankValue);
        labelPointReward.text = string.Format ("{0}", rewardPoint);
    }

    //根据心法等级 在 心法随机奖励表 中查找对应 等级 的积分奖励：
    private int getPointReward(int mentalRank)
    {
        List<MentalRobChanceStruct> mentalRobStructDataList = ViSealedDB<MentalRobChanceStruct>.Datas;
        for (int i = 0, iMax = mentalRobStructDataList.Count; i < iMax; ++i)
        {
            if( mentalRank == mentalRobStructDataList[i].ID) 
            {
                return mentalRobStructDataList[i].AddMentalScore;
            } 

        }
        return 0;
    }

    /// <summary>
    /// Deactivating before activating makes the effect object go through enable again, so it
    /// replays even if it was already active.
    /// </summary>
    public void playRefreshEffect() {
        goRefreshEffect.SetActive (false);
        goRefreshEffect.SetActive (true);
    }
}
