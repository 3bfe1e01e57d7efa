/*
 * Shows one servant entry in the servant list. An owned servant shows its head with star and
 * level. An unowned one shows chip progress, or a ready tip once enough chips are held. Clicking
 * an unowned servant with enough chips sends a combine request; any other click goes to the
 * selection callback. The cell also computes a sort key for the list, keeps a notice point updated
 * a frame later, and can host the shared selection marker.
 */
using System.Collections;
using UnityEngine;

public class UIServantHeadComponent : MonoBehaviour
{
    UIServantHeadListPanelComponent servantListPanelComponent;
    public HeroStruct heroStruct;
    UIDelegate.Dele<UIServantHeadComponent, HeroStruct> selectedCallBack;
    UILabel CountLabel;
    UILabel TipLabel;

    public ReceiveDataServantInPlayerProperty property;
    bool hasEnoughChip;
    UICommonItemHeadComponent headComponent;
    GameObject HeadContainer;
    int gotCount;
    int needCount;
    GameObject Point;
    /// <summary>
    /// Sort key rebuilt by UpDateSortView; larger values are set for entries that should rank
    /// higher.
    /// </summary>
    public int sortIndx = 0;

    public void init(UIServantHeadListPanelComponent value, UIDelegate.Dele<UIServantHeadComponent, HeroStruct> callBack = null)
    {
        servantListPanelComponent = value;
        selectedCallBack = callBack;
        UIEventListener.Get(transform.gameObject).onClick = _OnClick;
        CountLabel = transform.Find("CountLabel").GetComponent<UILabel>();
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        Point = transform.Find("Point").gameObject;
        HeadContainer = transform.Find("HeadContainer").gameObject;
    }
    public void SetData(HeroStruct value)
    {
        heroStruct = value;
        initView();
    }
    public void RemoveEventListener()
    {
        removePropertyListener();
    }
    void addPropertyListener()
    {
        removePropertyListener();
    }
    void removePropertyListener()
    {

    }
    /// <summary>
    /// The head widget is created once and reused. The property lookup is repeated on every call,
    /// so a servant that was just combined switches to the owned view on the next refresh.
    /// </summary>
    public void initView()
    {
        if (headComponent == null)
        {
            GameObject go = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            headComponent = go.transform.GetComponent<UICommonItemHeadComponent>();
        }
        CountLabel.gameObject.SetActive(false);
        TipLabel.gameObject.SetActive(false);

        property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
        hasEnoughChip = false;
        if (property == null)
        {
            headComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, false, -1, 1, 0, 0);
            gotCount = LocalPlayerControler.Instance.GetItemCount((uint)heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
            needCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, 0);
            // gotCount and needCount are kept for UpDateSortView, which ranks unowned servants by
            // chips held.
            if (gotCount >= needCount)
            {
                hasEnoughChip = true;
                TipLabel.gameObject.SetActive(true);
            }
            else
            {
                CountLabel.gameObject.SetActive(true);
                CountLabel.text = string.Format("{0}/{1}", gotCount, needCount);
            }
        }
        else
        {
            headComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, true, -1, 1, property.HeroStar.Value, property.HeroLevel.Value);
            addPropertyListener();
        }
        SetPointState();
    }
    /// <summary>
    /// Relies on property and hasEnoughChip as set by the last initView.
    /// </summary>
    void _OnClick(GameObject go)
    {
        if (property == null && hasEnoughChip)
        {
            PlayerCellInvoker.CombineServant(LocalPlayerControler.Instance.LocalPlayer, (uint)heroStruct.ID);
            UIWaitingResponseWnd.OpenResponseWnd(1f, false, string.Empty);
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
        }
        else if (selectedCallBack != null)
        {
            selectedCallBack(this, heroStruct);
        }
    }
    /// <summary>
    /// The star, rank and level callbacks all refresh only when the changed servant's template
    /// matches this cell.
    /// </summary>
    public void OnStarUpdateCallBack(ReceiveDataServantInPlayerProperty value)
    {
        if (value.TemplateID.Value == heroStruct.ID)
        {
            initView();
        }
    }
    public void OnRankUpdateCallBack(ReceiveDataServantInPlayerProperty value)
    {
        if (value.TemplateID.Value == heroStruct.ID)
        {
            initView();
        }
    }
    public void OnLevelUpdateCallBack(ReceiveDataServantInPlayerProperty value)
    {
        if (value.TemplateID.Value == heroStruct.ID)
        {
            initView();
        }
    }
    /// <summary>
    /// Example keys: unowned with enough chips gives 100000000. Unowned with 5 chips and quality 3
    /// gives 5 * 10 - 3 = 47. Unowned with no chips and quality 3 gives -3000. Owned at level 20
    /// with sortType 0 gives 20000, and the guide bonus adds 10000000 on top. An unknown sortType
    /// leaves an owned servant at 0 plus any guide bonus.
    /// </summary>
    public void UpDateSortView(int sortType)
    {
        sortIndx = 0;
        if (property == null)
        {
            if (hasEnoughChip)
            {
                sortIndx += 100000000;
            }
            else if (gotCount > 0)
            {
                sortIndx += gotCount * 10 - heroStruct.HeroQulity;
            }
            else
            {
                sortIndx -= heroStruct.HeroQulity * 1000;
            }
        }
        else
        {
            if (sortType == 0)
            {
                sortIndx += (int)property.HeroLevel * 1000;
            }
            else if (sortType == 1)
            {
                sortIndx += heroStruct.HeroQulity * 10000 + property.HeroRank.Value;
            }
            else if (sortType == 2)
            {
                sortIndx += (int)property.FightPower * 100;
            }
            if (AllWndInstance.Instance.UIServantWndInstance.GuideNeedPopToTop(heroStruct.ID))
            {
                sortIndx += 10000000;
            }
        }
    }
    /// <summary>
    /// A coroutine cannot be started on an inactive GameObject, so an inactive cell skips the
    /// update here.
    /// </summary>
    public void SetPointState()
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(PointStateEnumerable());
        }
    }
    IEnumerator PointStateEnumerable()
    {
        // Yielding a plain value waits one frame, so the checks run after the current frame's
        // updates.
        yield return 5;
        if (property != null)
        {
            Point.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantStarUpEnable(property) > 0 || AllWndInstance.Instance.UIServantWndInstance.ServantEquipEnable(property) || AllWndInstance.Instance.UIServantWndInstance.ServantRankUpEnable(property) || AllWndInstance.Instance.UIServantWndInstance.ServantYuanFenActiveEnable(property) || AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicStarUpEnable(property) > 0 || AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicRankUpEnable(property) > 0);
        }
        else
        {
            Point.SetActive(false);
        }
        yield return null;
    }
    /// <summary>
    /// One selection marker is shared by all cells. The selected cell takes it as a child, and
    /// other cells hide it only while it is still parented to them. That way a cell processed later
    /// cannot hide the marker the selected cell just placed.
    /// </summary>
    public void UpdateSelectedView(GameObject TitleSelectView, int currentServantTemplateId)
    {
        if (currentServantTemplateId == heroStruct.ID)
        {
            TitleSelectView.SetActive(true);
            TitleSelectView.transform.parent = transform;
            TitleSelectView.transform.localPosition = Vector3.zero;
            TitleSelectView.transform.localScale = Vector3.one;
        }
        else if(TitleSelectView.transform.parent == transform)
        {
            TitleSelectView.SetActive(false);
        }
    }
}
