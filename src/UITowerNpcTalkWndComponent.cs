/*
 * Runs a short NPC talk screen inside a tower level. AddReference finds the widgets and starts the
 * view at once: it sets a fixed name and text from the text table, scales in three containers,
 * starts a six-second countdown that closes the screen on its own, and loads the faery model
 * asynchronously into the head area. Closing by the close button or by the countdown destroys the
 * resident window and sends the TowerNpcOver event to the level state machine. The buff button
 * instead destroys the window and opens the buff window.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UITowerNpcTalkWndComponent : BaseWinPanel
{
    GameObject CloseBtn;
    GameObject BuffBtn;
    UILabel NameLabel;
    UILabel ContentLabel;
    UILabel TipLabel;
    GameObject Container;
    GameObject Container2;
    GameObject Container3;
    /// <summary>
    /// Seconds left before the screen closes itself. initView sets it to 6 and TimeEnumerator
    /// counts it down.
    /// </summary>
    private float autoCloseTime=0;
    /// <summary>
    /// Id of the pending avatar load, or 0 once the load has completed. RemoveEventListener cancels
    /// only a nonzero id.
    /// </summary>
    private uint asynLoadAvatarID;
    private GameObject avatarObj;
    private GameObject HeadContainer; 

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        CloseBtn = transform.Find("AnchorBottomRight/Container/CloseBtn").gameObject;
        BuffBtn = transform.Find("AnchorBottomRight/Container/BuffBtn").gameObject;

        NameLabel = transform.Find("AnchorBottomLeft/Container2/NameLabel").GetComponent<UILabel>();
        ContentLabel = transform.Find("AnchorBottomLeft/Container2/ContentLabel").GetComponent<UILabel>();
        TipLabel = transform.Find("AnchorBottomLeft/Container2/TipLabel").GetComponent<UILabel>();

        Container = transform.Find("AnchorBottomLeft/Container2").gameObject;
        Container2 = transform.Find("AnchorBottomRight/Container").gameObject;
        Container3 = transform.Find("AnchorBottomLeft/Container").gameObject;
        HeadContainer = transform.Find("AnchorBottomLeft/Container/HeadContainer").gameObject;

        transform.localPosition = new Vector3(0, 0, -1000);

        initView();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(CloseBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(BuffBtn).onClick = _BuffBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }
    }

    #region Init Data
    private void initView()
    {
        NameLabel.text = ViSealedDB<UITextStruct>.Data(650).Name;
        ContentLabel.text = ViSealedDB<UITextStruct>.Data(651).Name;

        // All three containers start at zero scale, so the tweens below grow them to full size
        // over 0.4 seconds.
        Container.transform.localScale = new Vector3(0, 0, 0);
        Container2.transform.localScale = new Vector3(0, 0, 0);
        Container3.transform.localScale = new Vector3(0, 0, 0);

        iTween.ScaleTo(Container, iTween.Hash(
              "scale", new Vector3(1, 1, 1),
              "delay", .0f,
              "time", 0.4f,
              "easetype", iTween.EaseType.easeInCirc,
              "islocal", true));
        iTween.ScaleTo(Container2, iTween.Hash(
              "scale", new Vector3(1, 1, 1),
              "delay", .0f,
              "time", 0.4f,
              "easetype", iTween.EaseType.easeInCirc,
              "islocal", true));
        iTween.ScaleTo(Container3, iTween.Hash(
              "scale", new Vector3(1, 1, 1),
              "delay", .0f,
              "time", 0.4f,
              "easetype", iTween.EaseType.easeInCirc,
              "islocal", true));

        autoCloseTime = 6;
        StartCoroutine(TimeEnumerator());

        HeroStruct faery = ViSealedDB<HeroStruct>.Data(ConstValue.CraftFaeryId.Value);
        asynLoadAvatarID = ResourceModule.AsynLoadGameObject(faery.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);
    }

    private IEnumerator TimeEnumerator()
    {
        // The count is lowered before it is shown, so starting from 6 the label reads 5, 4, 3, 2,
        // 1 and 0, one second apart. After the wait that follows 0, the loop ends, about six
        // seconds in all.
        while (autoCloseTime > 0)
        {
            autoCloseTime--;
            TipLabel.text = string.Format(_GetTextName((int)_allTextType.ENUM_TOWER_NPC_TALK_TIP), autoCloseTime);
            yield return new WaitForSeconds(1);
        }

        // Closing through the close button's handler also sends the level event.
        _BackBtnOnClick(null);
        yield return null;
    }
    #endregion

    #region Event Handle

    public void _BackBtnOnClick(GameObject go)
    {
        // Stops the countdown so that a manual close is not followed by a second close when the
        // timer runs out.
        StopAllCoroutines();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_NPC_TALK);
        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerNpcOver);
    }

    public void _BuffBtnOnClick(GameObject go)
    {
        //无论成功还是失败
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_NPC_TALK);
        // This handler neither stops the countdown nor sends the TowerNpcOver event.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF);
    }


    private void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // Clearing the id first keeps RemoveEventListener from cancelling a load that has already
        // finished.
        asynLoadAvatarID = 0;

        // Any earlier avatar is destroyed before the new instance replaces it.
        if (avatarObj)
        {
            Destroy(avatarObj);
        }
        avatarObj = _instance;
        // If the head area is inactive, the instance is still kept in avatarObj but is not
        // parented or shown.
        if (avatarObj && HeadContainer.activeInHierarchy)
        {
            avatarObj.SetActive(true);
            avatarObj.transform.parent = HeadContainer.transform;
            avatarObj.transform.localPosition = new Vector3(0f, 0f, -500f);
            avatarObj.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            avatarObj.transform.localScale = Vector3.one * 300;
            // The root and every skinned mesh below it, inactive ones included, are moved to the
            // NGUI layer.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] skinMeshs = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < skinMeshs.Length; i++)
            {
                skinMeshs[i].transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }
            Animator animator = avatarObj.GetComponent<Animator>();
            animator.Play("Idle");
        }
    }
    #endregion
}
