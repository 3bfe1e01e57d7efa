/*
 * Shows a scrollable list of mentals that can replace or fill one slot. SetData records the target
 * mental and its template, the switch or wear mode and the slot. It then fetches the candidates
 * sharing the target's property ID, sorts them and restarts the list coroutine. Each visible row
 * is bound through _OnRefreshItemCallbackNew, which hands every row the same target, mode and
 * slot. The close button steps back through the parent controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMentalSwitch : BaseWinPanel
{
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private MentalSwitchType _type;
    private GameObject CloseBtn;
    private UIDragPanelOptimise dragPanel;
    private int position = 1;

    public MentalBookProperty targetMbp { get; private set; }
    public MentalBookStruct targetMbs { get; private set; }

    private List<MentalBookProperty> mentalList = new List<MentalBookProperty>();

    public override void AddReference()
    {
        base.AddReference();
        CloseBtn = transform.Find("CloseBtn").gameObject;
        dragPanel = transform.Find("AnchorCenter/MentalList/ScrollView").GetComponent<UIDragPanelOptimise>();
    }
    /// <summary>
    /// pos defaults to 1. The candidate list is replaced on every call, not merged, so a second
    /// call shows only the new candidates.
    /// </summary>
    public void SetData(MentalBookProperty mbp, MentalSwitchType type,int pos = 1)
    {
        targetMbp = mbp;
        targetMbs = LocalPlayerControler.Instance.GetMentalBookStruct((uint)mbp.MentalID);
        _type = type;
        position = pos;
        mentalList = AllWndInstance.Instance.MentalWndInstance.GetMentalListByPropertyId(targetMbs.PropertyID.Value, true);
        mentalList.Sort(SortMental);
        initView();
    }
    /// <summary>
    /// Sorts in descending order of a combined score: rank value times 2147483 plus fight power,
    /// minus 21474836 when EquipHero is above zero. Example: rank 3 and power 500 give 6442949,
    /// while the same mental worn gives -15031887, so it lands after unworn ones of similar rank.
    /// Returning -1 when aV is larger puts a first.
    /// </summary>
    private int SortMental(MentalBookProperty a,MentalBookProperty b)
    {
        MentalBookStruct aS = ViSealedDB<MentalBookStruct>.Data(a.TemplateID);
        MentalBookStruct bS = ViSealedDB<MentalBookStruct>.Data(b.TemplateID);
        int aV = aS.MentalRankValue * 2147483 + a.FightPower;
        if (a.EquipHero > 0)
        {
            aV -= 21474836;
        }
        int bV = bS.MentalRankValue * 2147483 + b.FightPower;
        if (b.EquipHero > 0)
        {
            bV -= 21474836;
        }
        
        if (aV > bV)
        {
            return -1;
        }
        else if (aV < bV)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Any earlier list coroutine is stopped first, so a repeated SetData cannot let an older run
    /// reposition the panel over the new list.
    /// </summary>
    private void initView()
    {
        StopAllCoroutines();
        StartCoroutine(initDragPanel(mentalList));
    }
    private IEnumerator initDragPanel(List<MentalBookProperty> list)
    {
        dragPanel.Begin<MentalBookProperty>(list, _OnRefreshItemCallbackNew, 3);
        //等待一帧，然后修改里里面的坐标信息
        yield return null;
        // The y position of 157 is written a frame after Begin, so it takes effect after whatever
        // Begin set up in its own frame; x and z are kept.
        dragPanel.target.transform.localPosition = new Vector3(dragPanel.target.transform.localPosition.x, 157, dragPanel.target.transform.localPosition.z);
        yield return null;
    }
    /// <summary>
    /// The drag panel may reuse row objects, so the item component is added and initialised only
    /// the first time a GameObject is seen; later calls just rebind data.
    /// </summary>
    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        MentalBookProperty item = (MentalBookProperty)dataElement;
        UIMentalSwitchItem component = null;
        component = go.GetComponent<UIMentalSwitchItem>();
        if (component == null)
        {
            component = go.AddComponent<UIMentalSwitchItem>();
            component.Init();
        }
        component.SetData(item, targetMbp,_type,position);
    }


    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(CloseBtn).onClick = _OnCloseBtnClick;
    }
    public void _OnCloseBtnClick(GameObject obj)
    {
        _GetController().GetParent().Back();
    }
}
