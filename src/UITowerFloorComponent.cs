/*
 * Draws one floor of the tower list and keeps it up to date. SetData stores the zero-based floor
 * index and the floor count, then init enables Container0 or Container1 by parity and caches that
 * container's children. SetData next loads the CraftSpace row for the one-based floor number, and
 * initView redraws from the player's tower progress and this floor's saved property. initView
 * picks what the floor shows: the avatar, a box, or the buff container, plus stars, mask and roof.
 * Avatars load asynchronously through ResourceModule and OnAsynLoadCompleted places them. A click
 * opens the reward window or shows a notice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITowerFloorComponent : MonoBehaviour {
    /// <summary>
    /// Zero-based index of this floor; data rows, the label and the enemy index all use floorIndex
    /// + 1.
    /// </summary>
    private int floorIndex;
    /// <summary>
    /// Number of floors in the tower. It is compared with one-based floor numbers in initView and
    /// with floorIndex + 1 for the mask.
    /// </summary>
    private int maxFloor;

    private GameObject Container;
    private UITexture LouTiSprite;
    private UILabel FloorLabel;
    private UISprite BaoXiangOpenSprite;
    private GameObject BuffContainer;
    private GameObject HeadContainer;
    private GameObject BaoXiangContainer;
    private GameObject Stars;
    private GameObject avatarObj;

    private ReceiveDataCraftBattleProperty receiveDataCraftBattleProperty;
    private ReceiveDataCraftSpaceProperty receiveDataCraftSpaceProperty;
    private CraftSpace kCraftSpace;

    private GameObject WuDing;
    private GameObject WuDing2;

    private UILabel RecommondPowerLabel;

    /// <summary>
    /// Handle of the pending avatar load, or 0 when none is pending. OnAsynLoadCompleted sets it
    /// back to 0, and RemoveEventListener cancels the load only while it is nonzero.
    /// </summary>
    private uint asynLoadAvatarID;

    /// <summary>
    /// Both containers are turned off first so only one stays visible, e.g. floorIndex 3 is odd and
    /// uses Container1. Every cached child below comes from that container, so init must run before
    /// initView.
    /// </summary>
    void init() {
        GameObject container0 = transform.Find("Container0").gameObject;
        GameObject container1 = transform.Find("Container1").gameObject;
        container0.SetActive(false);
        container1.SetActive(false);

        if(floorIndex % 2 == 0) {
            Container = container0;
            Container.SetActive(true);
        } else {
            Container = container1;
            Container.SetActive(true);
        }

        LouTiSprite = Container.transform.Find("LouTiSprite").GetComponent<UITexture>();
        FloorLabel = Container.transform.Find("Panel/FloorLabel").GetComponent<UILabel>();
        BaoXiangContainer = Container.transform.Find("BaoXiangContainer").gameObject;
        BaoXiangOpenSprite = Container.transform.Find("BaoXiangOpenSprite").GetComponent<UISprite>();
        HeadContainer = Container.transform.Find("HeadContainer").gameObject;
        Stars = Container.transform.Find("Stars").gameObject;
        WuDing = Container.transform.Find("WuDing").gameObject;
        WuDing2 = Container.transform.Find("WuDing2").gameObject;
        BuffContainer = Container.transform.Find("BuffContainer").gameObject;
        RecommondPowerLabel = Container.transform.Find("RecommondPowerLabel").GetComponent<UILabel>();
        // Assigning onClick replaces any earlier handler, so calling init again leaves exactly one
        // click handler on the container.
        AddEventListener();
    }

    public void SetData(int floorIndex, int maxFloor) {
        this.floorIndex = floorIndex;
        this.maxFloor = maxFloor;
        init();
        // CraftSpace rows are keyed by the one-based floor number, so floorIndex 0 reads row 1.
        kCraftSpace = ViSealedDB<CraftSpace>.Data(floorIndex + 1);
        initView();
    }

    public void AddEventListener() {
        UIEventListener.Get(Container).onClick = _OnItemClick;
    }

    /// <summary>
    /// Only cancels a pending avatar load; the click handler from AddEventListener stays attached.
    /// </summary>
    public void RemoveEventListener() {
        if(asynLoadAvatarID > 0) {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }
    }

    public void initView() {
        // Stopping coroutines and cancelling the load keeps an avatar requested by an earlier
        // refresh from starting after this redraw begins.
        StopAllCoroutines();
        RemoveEventListener();
        receiveDataCraftBattleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
        // TryGetValue leaves the property null when the player has no entry for this floor, which
        // later gives zero stars.
        LocalPlayerControler.Instance.LocalPlayer.Property.CraftSpacePropertyList.TryGetValue(new ViStreamUInt32((uint)(floorIndex + 1)), out receiveDataCraftSpaceProperty);

        // All optional decorations are hidden and any old avatar destroyed, so only the branch
        // chosen below shows something.
        BaoXiangContainer.SetActive(false);
        BaoXiangOpenSprite.gameObject.SetActive(false);
        BuffContainer.SetActive(false);
        if(avatarObj != null) {
            NGUITools.Destroy(avatarObj);
        }

        FloorLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1303).Name, floorIndex + 1);

        // enemyIndex is the one-based number of the floor being fought. It stays 1 when there is
        // no battle property or its value is not positive.
        int enemyIndex = 1;
        if(receiveDataCraftBattleProperty != null && receiveDataCraftBattleProperty.EnemyIndex.Value > 0) {
            enemyIndex = receiveDataCraftBattleProperty.EnemyIndex.Value;
        }
        // The current floor gets the first avatar. Once enemyIndex passes maxFloor, the top floor
        // shows it, e.g. maxFloor 50 and enemyIndex 51 select floorIndex 49.
        if(floorIndex + 1 == enemyIndex || (enemyIndex > maxFloor && floorIndex + 1 == maxFloor)) {
            StartCoroutine(showAvatar("NPC_Bone01_LiXunHuan"));
        } else if(kCraftSpace.CraftType == 1) {
            StartCoroutine(showAvatar("NPC_Bone06_WuDangDiZi"));
        } else if(kCraftSpace.CraftType == 2) {
            // One-based enemyIndex is compared with zero-based floorIndex, so enemyIndex 5 shows
            // the open sprite for floorIndex 4 or lower. For floorIndex 5 and above it shows the
            // closed box container instead.
            if(enemyIndex > floorIndex) {
                BaoXiangOpenSprite.gameObject.SetActive(true);
            } else {
                BaoXiangContainer.SetActive(true);
            }
        } else if(kCraftSpace.CraftType == 3) {
            BuffContainer.SetActive(true);
        }

        RecommondPowerLabel.gameObject.SetActive(false);
        Stars.SetActive(true);
        // The first `star` sprites of Star0..Star2 get "Xing" and the rest "XingQuSe", e.g.
        // MaxStar 2 fills Star0 and Star1.
        int star = 0;
        if(receiveDataCraftSpaceProperty != null) {
            star = receiveDataCraftSpaceProperty.MaxStar.Value;
        }
        for(int i = 0; i < 3; i++) {
            UISprite starSprite = Stars.transform.Find("Star" + i).GetComponent<UISprite>();
            if(i < star) {
                starSprite.spriteName = "Xing";
            } else {
                starSprite.spriteName = "XingQuSe";
            }
        }

        // The mask is shown only on the first and the last floor.
        if(floorIndex == 0 || floorIndex == maxFloor - 1) {
            Container.transform.Find("MaskContainer").gameObject.SetActive(true);
        } else {
            Container.transform.Find("MaskContainer").gameObject.SetActive(false);
        }

        // Both parity branches test (floorIndex / 2) % 2 with integer division, so the roof
        // changes every two floors: 0 and 1 use WuDing, 2 and 3 use WuDing2, 4 and 5 use WuDing
        // again.
        WuDing.SetActive(false);
        WuDing2.SetActive(false);
        if(floorIndex % 2 == 0) {
            if((floorIndex / 2) % 2 == 0) {
                WuDing.SetActive(true);
            } else {
                WuDing2.SetActive(true);
            }
        } else {
            if((floorIndex / 2) % 2 == 0) {
                WuDing.SetActive(true);
            } else {
                WuDing2.SetActive(true);
            }
        }

        // Depth falls as the floor rises, e.g. floor 10 gets -10. Where stair textures overlap,
        // lower floors draw over higher ones.
        LouTiSprite.depth = 0 - floorIndex;
    }

    /// <summary>
    /// The first yield hands Unity an int, which it treats like null, so the load starts one frame
    /// later. The returned ID is kept so initView or RemoveEventListener can cancel it.
    /// </summary>
    IEnumerator showAvatar(string prefabName) {
        yield return floorIndex;
        asynLoadAvatarID = ResourceModule.AsynLoadGameObject(prefabName, ResType.T_NPC, OnAsynLoadCompleted);
        yield return null;
    }

    void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID) {
        // Clearing the ID first marks the load as finished before any early exit below.
        asynLoadAvatarID = 0;
        if(avatarObj) {
            UnityEngine.Object.Destroy(avatarObj);
        }
        avatarObj = _instance;

        // The instance is placed only when it and HeadContainer still exist; otherwise it is kept
        // in avatarObj without being placed.
        if(avatarObj && HeadContainer && HeadContainer.transform) {
            avatarObj.SetActive(true);
            avatarObj.transform.parent = HeadContainer.transform;
            avatarObj.transform.localPosition = new Vector3(0, 0, -500);
            if (_assetName == "NPC_Bone01_LiXunHuan")
            {
                // Even floors turn the model -90 degrees around Y and odd floors +90, following
                // the alternating containers. The root and every skinned mesh, inactive ones
                // included, move to the NGUI layer so the UI camera draws them.
                avatarObj.transform.localRotation = Quaternion.Euler(0, 90 * (floorIndex % 2 == 0 ? -1 : 1), 0);
                avatarObj.transform.localScale = Vector3.one * 60;
                avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                SkinnedMeshRenderer[] sdRenders = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (SkinnedMeshRenderer render in sdRenders)
                {
                    render.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                }
                Animator ani = avatarObj.GetComponent<Animator>();
                ani.Play("Run");
            
            } else {
                // The other prefab follows the same facing, scale and layer rules. Reading
                // render.materials gives per-renderer material copies, so painting them black
                // changes only this instance.
                if (floorIndex % 2 == 0)
                {
                    avatarObj.transform.localRotation = Quaternion.Euler(0, -90,0);
                }
                else
                {
                    avatarObj.transform.localRotation = Quaternion.Euler(0, 90, 0);
                }
                avatarObj.transform.localScale = Vector3.one * 60;
                avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                SkinnedMeshRenderer[] sdRenders = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (SkinnedMeshRenderer render in sdRenders)
                {
                    render.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                    foreach (Material mt in render.materials)
                    {
                        mt.color = Color.black;
                    }
                }
            }
        }
    }

    /// <summary>
    /// CraftType 1 and 2 open the level reward window. Floors at or above MaxSweepFloor show the
    /// FirstReward row as REWARD_TOWER_LEVEL2, and lower floors show the CraftValue row as
    /// REWARD_TOWER_LEVEL. Every other type shows a touch notice.
    /// </summary>
    void _OnItemClick(GameObject go) {
        if(kCraftSpace.CraftType == 1 || kCraftSpace.CraftType == 2) {
            AllWndInstance.Instance.TowerEntranceWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD);
            if(floorIndex >= AllWndInstance.Instance.TowerEntranceWndInstance.MaxSweepFloor()) {
                RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(kCraftSpace.FirstReward.Value);
                AllWndInstance.Instance.LevelRewardWndInstance.SetData(UILevelRewardWnd.RewardWndType.REWARD_TOWER_LEVEL2, -1, rewardStruct);
            } else {
                RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(kCraftSpace.CraftValue);
                AllWndInstance.Instance.LevelRewardWndInstance.SetData(UILevelRewardWnd.RewardWndType.REWARD_TOWER_LEVEL, -1, rewardStruct);
            }
        } else {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1307).Name);
        }
    }
}
