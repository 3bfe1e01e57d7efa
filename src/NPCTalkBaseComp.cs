/*
 * NPC dialogue panel: SetButtonModule fills the name and note from a table keyed by the NPC object
 * id. It then shows up to two action buttons bound to TalkData entries and loads that NPC's model
 * into the panel. _InitPlayer takes the model from the object pool, parents it under a UI root and
 * moves it onto the NGUI layer. _ReleasePlayer moves it back to the dynamic light layer and
 * returns it to the pool. Closing through the background releases the model before the window is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class NPCTalkBaseComp : BaseSubPanelComp
{
    public GameObject AnchorBottom;
    public GameObject AnchorBottomRight;

    public GameObject AnchorBottomLeft;
    public GameObject Background;
    public UILabel labYellow_0;
    public UIButton ClaimReward_0;
    public UILabel labYellow_1;
    public UIButton ClaimReward_1;
    public UILabel NameLabel;
    public UILabel TextLabel;

    public override void AddReference()
    {
        base.AddReference();
        // Pins the three containers to the bottom, bottom-right and bottom-left screen edges.
        _SetAnchorBase(AnchorBottom, UIAnchor.Side.Bottom);
        _SetAnchorBase(AnchorBottomRight, UIAnchor.Side.BottomRight);
        _SetAnchorBase(AnchorBottomLeft, UIAnchor.Side.BottomLeft);
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(Background).onClick = OnClickClose;
    }

    /// <summary>
    /// The model is released first so it goes back to the pool on the world layer before the window
    /// that holds it is destroyed.
    /// </summary>
    void OnClickClose(GameObject go)
    {
        _ReleasePlayer();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
    }
    /// <summary>
    /// The same monsterObjectID keys both TriggerObjectStruct and NPCTypeStruct; MonsterBasic is
    /// looked up by the trigger's MonsterID. With one entry in list, button 0 shows list[0] and
    /// button 1 is hidden; entries past the second are ignored.
    /// </summary>
    public virtual void SetButtonModule(UInt64 monsterObjectID, List<TalkData> list)
    {
        List<UILabel> labelList = new List<UILabel>() { labYellow_0, labYellow_1 };
        List<UIButton> buttonList = new List<UIButton>() { ClaimReward_0, ClaimReward_1 };
        TriggerObjectStruct tempMonster= ViSealedDB<TriggerObjectStruct>.GetData((int)monsterObjectID);
       

        NameLabel.text = tempMonster.Name;
        TextLabel.text = tempMonster.Note;

        for (int i = 0; i < 2; i++)
        {

            if (i >= list.Count)
            {
                buttonList[i].gameObject.SetActive(false);
            }
            else
            {
                buttonList[i].gameObject.SetActive(true);
                GameObject tempBtn_1 = buttonList[i].gameObject;
                ActivityHelper.SetBindData(tempBtn_1, list[i]);
                // onClick is assigned rather than added, so calling this again does not stack
                // handlers.
                UIEventListener.Get(tempBtn_1).onClick = OnClickButtom;
                labelList[i].text = GetStrFromUITextStruct(list[i].textID);
                // A button can be visible but greyed out when its entry disables it.
                buttonList[i].isEnabled = list[i].isButtonEnable;
            }

        }

        MonsterBasic tempData = ViSealedDB<MonsterBasic>.GetData(tempMonster.MonsterID);
        NPCTypeStruct tempNpcTypeStruct = ViSealedDB<NPCTypeStruct>.GetData((int)monsterObjectID);
        int tempNpcTypeId = tempNpcTypeStruct.NPCTypeID.Value;

        _InitPlayer(tempData.PrefabName, tempNpcTypeId);
    }

    /// <summary>
    /// Reads back the TalkData bound in SetButtonModule and hands that same object to its own
    /// callback.
    /// </summary>
    void OnClickButtom(GameObject go)
    {

        TalkData tempBindData = ActivityHelper.GetBindData(go) as TalkData;

        if (tempBindData.onClickCallBack != null)
        {
            tempBindData.onClickCallBack(tempBindData);
        }

    }


    public Transform servantRoot;
    public Transform servantRootR;
    GameObject avatarObj;
    Animator animator;
    string idleAnimation = "Idle";
    /// <summary>
    /// Never changed in this class, so the model is placed under servantRoot.
    /// </summary>
    bool ShowLeft = true;
    /// <summary>
    /// heroID is used as the pool prefab name. Any earlier model is released first, so at most one
    /// is held. An empty name returns after that release and leaves the panel without a model.
    /// </summary>
    public void _InitPlayer(string heroID, int NpcTypeId)
    {
        _ReleasePlayer();
        if (heroID == string.Empty)
            return;
        GameObject template = null;
        template = GameObjectPoolManager.Instance.GetObject(heroID, ResType.T_NPC);
        if (template != null)
        {   
            avatarObj = template;
            if (ShowLeft)
                avatarObj.transform.parent = servantRoot.transform;
            else
                avatarObj.transform.parent = servantRootR.transform;
            avatarObj.SetActive(true);

            // Fade components, including those on inactive children, are stopped with
            // ProgressDiscard and removed before the model is shown.
            ProgressFadeIn[] tempListProgressFadeIn =avatarObj.transform.GetComponentsInChildren<ProgressFadeIn>(true);
            foreach (ProgressFadeIn tempProgressFadeIn in tempListProgressFadeIn)
            {
                if (tempProgressFadeIn != null)
                {
                    tempProgressFadeIn.ProgressDiscard();
                    GameObject.Destroy(tempProgressFadeIn);
                }
            }
            // Resets the local pose under the root and scales it up 300 times.
            avatarObj.transform.localPosition = new Vector3(0, 0, 0);
            avatarObj.transform.localEulerAngles = new Vector3(0, 0, 0);
            avatarObj.transform.localScale = Vector3.one * 300;

            // Only the root and objects with a SkinnedMeshRenderer are moved to the NGUI layer;
            // other child objects keep their layer.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] childRenderList1 = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer tempRenderer1 in childRenderList1)
            {
                tempRenderer1.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }
            SetAvatarTranparent(1);

            animator = avatarObj.GetComponent<Animator>();
            // AlwaysAnimate keeps the idle animation running even when Unity would cull it;
            // _ReleasePlayer sets CullUpdateTransforms back.
            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            animator.Play(idleAnimation);
        }
    }

    public void _ReleasePlayer()
    {
        if (avatarObj != null)
        {
            // Restores the dynamic light layer rather than whatever layer the prefab had, on the
            // same objects _InitPlayer changed.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_DynamicLight_LayerIndex;
            SkinnedMeshRenderer[] tempData = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer tempRenderer in tempData)
            {
                tempRenderer.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_DynamicLight_LayerIndex;
            }
            animator = avatarObj.GetComponent<Animator>();
            animator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
            GameObjectPoolManager.Instance.Discard(avatarObj);
        }
        avatarObj = null;
    }
    /// <summary>
    /// Returns "none" when the table has no entry for the id.
    /// </summary>
    public string GetStrFromUITextStruct(int id)
    {
        UITextStruct tempString=ViSealedDB<UITextStruct>.GetData(id);
        return tempString == null? "none": tempString.Name;
    }
    /// <summary>
    /// Sets the float "Transparent" only on materials that declare it; Renderer.materials yields
    /// per-renderer instances, so shared pooled materials are left untouched.
    /// </summary>
    public void SetAvatarTranparent(float alpha)
    {
        if (avatarObj == null)
            return;
        Renderer[] renders = avatarObj.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer render in renders)
        {
            for (int i = 0; i < render.materials.Length; i++)
            {
                Material mat = render.materials[i];

                if (mat != null && mat.HasProperty("Transparent"))
                {
                    mat.SetFloat("Transparent", alpha);
                }
            }
        }
    }
}
