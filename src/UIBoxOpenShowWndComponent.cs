/*
 * Reward reveal panel. Each Show reads the rewardStruct held by the box-open controller and starts
 * a coroutine. The coroutine clears the old cells, spawns one cell per drop, tweens them one after
 * another into a three-column grid, hides the chest object and finally shows the close button.
 * Closing stops that coroutine, destroys the window, sends the tower NPC over event to the level
 * state machine and shows the camp players again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBoxOpenShowWndComponent : BaseWinPanel
{
    private GameObject OpenBtn = null;
    private GameObject CloseBtn = null;
    private GameObject Container;
    private GameObject ItemPrefab = null;
    private GameObject BaoXiang = null;

    private BattleResultRewardStruct rewardStruct;

    public override void Show()
    {
        base.Show();
        initView();
    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        OpenBtn = transform.Find("AnchorCenter/Buttons/OpenBtn").gameObject;
        CloseBtn = transform.Find("AnchorCenter/Buttons/CloseBtn").gameObject;
        // Both buttons start hidden; the animation reveals only the close button, at its end.
        OpenBtn.SetActive(false);
        CloseBtn.SetActive(false);
        ItemPrefab = transform.Find("AnchorCenter/ItemPrefab").gameObject;
        Container = transform.Find("AnchorCenter/Container").gameObject;
        BaoXiang = transform.Find("AnchorCenter/BaoXiang").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(OpenBtn).onClick = _OpenBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    //返回按钮
    private void _CloseBtnOnClick(GameObject go)
    {
        // This stops the reveal coroutine if the player closes before it finishes.
        StopAllCoroutines();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BOX_OPEN_SHOW);
        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerNpcOver);
        cCharacterManager.Instance.ShowCampPlayer();
    }

    private void _OpenBtnOnClick(GameObject go)
    {
    }

    private void initView()
    {
        rewardStruct = AllWndInstance.Instance.BoxOpenShowWndInstance.rewardStruct;
        
        StartCoroutine(PlayRewardAnimation());
     
        
    }


    private IEnumerator PlayRewardAnimation()
    {
        OpenBtn.SetActive(false);
        CloseBtn.SetActive(false);

        yield return new WaitForSeconds(0.2f);  

        //reset
        int idx = Container.transform.childCount - 1;
        while (idx > -1)
        {

            GameObject cell = Container.transform.GetChild(idx).gameObject;
            NGUITools.Destroy(cell);

            idx--;
        }

        //初始化坐标
        Vector2 startPos = new Vector2(-168, 65);
        // With up to three drops the single row sits at y 65. With four or more, the first row
        // moves up to 120 so the second row lands at -30.
        if (rewardStruct.BattleDropPropertyList.Count > 3)
        {
            startPos = new Vector2(-168, 120);
        }

        float delayTime = 0;   //延迟播放时间
        for (int i = 0; i < rewardStruct.BattleDropPropertyList.Count; i++)
        {
            BattleDropProperty data = rewardStruct.BattleDropPropertyList[i];

            GameObject item = NGUITools.AddChild(Container, ItemPrefab);
            item.SetActive(true);

            GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(item.transform, (GameItemType)data.ItemType, (int)data.ItemID, (int)data.ItemCount);
            obj.SetActive(true);
            obj.transform.parent = item.transform;
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.transform.localPosition = new Vector3(0f, 0f, 0f);

            // Each cell starts at (0, -120) with scale 0, then tweens to its grid slot and grows
            // to full size over the same time.
            item.transform.localPosition = new Vector3(0, -120, 0);

            //名称
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(data.ItemID);
            UILabel nameLabel = item.transform.Find("Label").GetComponent<UILabel>();
            nameLabel.text = itemStruct.Name;


            //坐标计算
            //一排3个
            int indexX = i % 3;            //第几列
            int indexY = i / 3;            //第几行

            // Traced: items 0 to 2 use 0.1 s and start at 0, 0.1 and 0.3 s. Items 3 to 5 use 0.05
            // s and start at 0.45, 0.65 and 0.9 s. From the seventh item the time is 0.
            float effectTime = 0.1f - 0.05f * indexY;   //每个动作的过渡时间         
            delayTime += effectTime * i;       //延迟播放时间

            // Columns sit at x -168, 2 and 172, and each row is 150 lower than the one before.
            Vector3 toPos = new Vector3(startPos.x + 170 * indexX, startPos.y - 150 * indexY, 0);
            iTween.MoveTo(item, iTween.Hash("position", toPos, "delay", delayTime, "time", effectTime, "islocal", true));

            item.transform.localScale = new Vector3(0f, 0f, 0f);
            iTween.ScaleTo(item, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "delay", delayTime, "time", effectTime, "islocal", true));

        }

        // Waits until the last tween has started; the extra pauses then space out hiding the chest
        // and showing the close button.
        yield return new WaitForSeconds(delayTime);
        yield return new WaitForSeconds(0.2f);

        BaoXiang.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        CloseBtn.SetActive(true);

        yield return null;
    }
}
