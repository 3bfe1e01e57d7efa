/*
 * Tip window listing every hero that shares the chosen hero's special type, followed by two fate
 * bonus blocks for that type. initView loads the template, sets title and description texts by
 * offsetting text IDs with the type, and rebuilds the hero grid from all templates of that type.
 * It marks the ones the player owns and sorts owned heroes first, then higher stars. It then
 * writes the attribute lines for the 2 and 3 fate entries and resizes the background and moves the
 * fate block to fit the number of grid rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIServantTipWndComponent : BaseWinPanel
{
    private int servantTemplateId;

    private GameObject BackBtn;
    private GameObject HeroPrefab;
    private UIGrid HeroGrid;

    private UISprite bg;

    private GameObject YuanFenContainer;
    private UISprite SpecialTypeIcon2;
    private UISprite SpecialTypeIcon3;
    private UILabel DescLabel2;
    private UILabel DescLabel3;
    private UILabel AttrLabel2;
    private UILabel AttrLabel3;

    private UILabel ServantTitleLabel;
    private UILabel YuanFenTitleLabel;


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
        HeroGrid = transform.Find("AnchorCenter/HeroGrid").GetComponent<UIGrid>();
        HeroPrefab = transform.Find("AnchorCenter/HeroPrefab").gameObject;
        bg = transform.Find("AnchorCenter/bg").GetComponent<UISprite>();

        YuanFenContainer = transform.Find("AnchorCenter/YuanFenContainer").gameObject;
        SpecialTypeIcon2 = YuanFenContainer.transform.Find("Item2/Container/Icon").GetComponent<UISprite>();
        SpecialTypeIcon3 = YuanFenContainer.transform.Find("Item3/Container/Icon").GetComponent<UISprite>();
        DescLabel2 = YuanFenContainer.transform.Find("Item2/DescLabel").GetComponent<UILabel>();
        DescLabel3 = YuanFenContainer.transform.Find("Item3/DescLabel").GetComponent<UILabel>();
        AttrLabel2 = YuanFenContainer.transform.Find("Item2/AttrLabel").GetComponent<UILabel>();
        AttrLabel3 = YuanFenContainer.transform.Find("Item3/AttrLabel").GetComponent<UILabel>();

        ServantTitleLabel=transform.Find("AnchorCenter/ServantTitleLabel").GetComponent<UILabel>();
        YuanFenTitleLabel = YuanFenContainer.transform.Find("YuanFenTitleLabel").GetComponent<UILabel>();

        BackBtn = transform.Find("AnchorCenter/CloseBtn").gameObject;
        // Pushes the panel to z -1000 in its local space.
        transform.localPosition = new Vector3(0, 0, -1000);
    }

    public override void AddEventListener()
    {
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(int servantTemplateId)
    {
        this.servantTemplateId = servantTemplateId;
        initView();
    }

    private void initView()
    {
        var heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateId);

        // The special type is added to fixed text IDs, so type 2 reads texts 1666, 1669 and 1672.
        // Both description labels share the same text and differ only in the count 2 or 3 that
        // fills it.
        ServantTitleLabel.text = ViSealedDB<UITextStruct>.Data(1664+heroStruct.HeroSpecialType).Name;
        YuanFenTitleLabel.text = ViSealedDB<UITextStruct>.Data(1667 + heroStruct.HeroSpecialType).Name;
        DescLabel2.text = string.Format(ViSealedDB<UITextStruct>.Data(1670+heroStruct.HeroSpecialType).Name,2);
        DescLabel3.text = string.Format(ViSealedDB<UITextStruct>.Data(1670 + heroStruct.HeroSpecialType).Name, 3);


        var headCount = HeroGrid.transform.childCount;
        //第一步先清空
        for (var i = HeroGrid.transform.childCount - 1; i > -1; i--)
        {
            var item = HeroGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(item);
        }
        var list = new List<ServantInPlayerProperty>();
        // The loop starts at index 1, so the first template entry is never listed.
        for (var i = 1; i < ViSealedDB<HeroStruct>.Datas.Count; i++)
        {
            var servant = ViSealedDB<HeroStruct>.Datas[i];
            if (servant.HeroSpecialType == heroStruct.HeroSpecialType)
            {
                var heroProperty=  LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servant.ID);
                // Heroes the player does not own get a placeholder with ID 0, the template ID, and
                // the template's star value.
                if (heroProperty == null)
                {
                    list.Add(new ServantInPlayerProperty
                    {
                        TemplateID=(uint)servant.ID,
                        HeroStar=(ushort)servant.StarValue
                    });
                }
                else
                {
                    list.Add((ServantInPlayerProperty)heroProperty);
                }
                
            }
        }
        // Sorting happens before any items are created, so the grid children follow the sorted
        // order.
        list.Sort(SortServant);
        for (var i = 0; i < list.Count; i++)
        {
            var item = list[i];
            var obj = NGUITools.AddChild(HeroGrid.gameObject,
                                         HeroPrefab);
            obj.SetActive(true);
            // A new item component is added to each clone and initialised before SetData, since
            // SetData needs the references that init finds.
            var comp=  obj.AddComponent<UIServantTipItemComponent>();
            comp.init();
            comp.SetData(item);
        }
        HeroGrid.repositionNow = true;
        HeroGrid.Reposition();

        string descstring=string.Empty;
        // Fate entries are keyed as type*1000 plus a count, so type 4 reads 4002 here and 4003
        // below.
        var yuanfen2Struct = ViSealedDB<FtemFateStruct>.Data(heroStruct.HeroSpecialType*1000+2);
        SpecialTypeIcon2.spriteName = string.Format("HeroSpecialType_{0}",heroStruct.HeroSpecialType);
        descstring = string.Empty;
        for (var i = 0; i < yuanfen2Struct.OnFtemPropertyNodeList.Length; i++)
        {
            var onFtemPropertyNode = yuanfen2Struct.OnFtemPropertyNodeList[i];
            // Only nodes with a positive property ID and a positive value produce a line.
            if (onFtemPropertyNode.PropertyID.Value > 0 && onFtemPropertyNode.PropertyValue>0)
            {
                descstring += (AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(onFtemPropertyNode.
                                                                                                       PropertyID.Value) + 
                                                                                                       "+" + 
                                                                                                           AllWndInstance.Instance.
                                                                                                       UIServantWndInstance.FormatAttrValueString(
                                                                                                       onFtemPropertyNode.
                                                                                                        PropertyID.Value, onFtemPropertyNode.
                                                                                                        PropertyValue)+"|||");
            }
        }
        // Drops the final "|||" separator. The others then become line breaks, so "A+1|||B+2|||"
        // ends up as "A+1" and "B+2" on two lines. With no qualifying nodes the label is empty.
        if (descstring.Length > 3)
        {
            descstring=  descstring.Substring(0, descstring.Length - 3);
        }
        AttrLabel2.text = descstring.Replace("|||","\n");

        SpecialTypeIcon3.spriteName = string.Format("HeroSpecialType_{0}", heroStruct.HeroSpecialType);
        descstring = string.Empty;
        var yuanfen3Struct = ViSealedDB<FtemFateStruct>.Data(heroStruct.HeroSpecialType * 1000 + 3);

        for (var i = 0; i < yuanfen3Struct.OnFtemPropertyNodeList.Length; i++)
        {
            var onFtemPropertyNode = yuanfen3Struct.OnFtemPropertyNodeList[i];
            if (onFtemPropertyNode.PropertyID.Value > 0 && onFtemPropertyNode.PropertyValue > 0)
            {
                descstring += (AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(onFtemPropertyNode.
                                                                                                       PropertyID.Value) +
                                                                                                           "+" +
                                                                                                           AllWndInstance.Instance.
                                                                                                       UIServantWndInstance.FormatAttrValueString(
                                                                                                       onFtemPropertyNode.
                                                                                                        PropertyID.Value, onFtemPropertyNode.
                                                                                                        PropertyValue) + "|||");
            }
        }
        if (descstring.Length > 3)
        {
            descstring = descstring.Substring(0, descstring.Length - 3);
        }
        AttrLabel3.text = descstring.Replace("|||","\n");


        // Grid height is rows times cell height, with a partial row counted as a full row. For
        // example, 7 children with 4 per line give 2 rows, and at a cell height of 120 that is
        // 240.
        var heroCount = (int)((HeroGrid.transform.childCount / HeroGrid.maxPerLine +
                         (HeroGrid.transform.childCount % HeroGrid.maxPerLine > 0 ? 1 : 0)) * HeroGrid.cellHeight);
        // The fate block is placed below the grid's bottom edge, shifted up by 49. The background
        // grows by the same grid height plus 260, so a 240 grid gives a height of 500.
        var yuanFenContainerY = HeroGrid.transform.localPosition.y - heroCount+49;
        YuanFenContainer.transform.localPosition = new Vector3(YuanFenContainer.transform.localPosition.x, yuanFenContainerY, YuanFenContainer.transform.localPosition.z);
        bg.height = heroCount + 260;
    }

    /// <summary>
    /// Ranks by star plus 1000 for owned heroes, in descending order. An owned 3-star (1003) comes
    /// before an unowned 5-star (5). Equal weights return 0, and List.Sort is not stable, so their
    /// relative order is not fixed.
    /// </summary>
    private int SortServant(ServantInPlayerProperty a, ServantInPlayerProperty b)
    {
        var aweight = a.HeroStar + (a.ID > 0 ? 1000 : 0);
        var bweight = b.HeroStar + (b.ID > 0 ? 1000 : 0);
        if (aweight > bweight)
        {
            return -1;
        }
        if (aweight < bweight)
        {
            return 1;
        }
        return 0;
    }

    private void _BackBtnOnClick(GameObject go)
    {
        // Closing asks the window manager to destroy this resident window by its controller's
        // module, rather than just hiding it.
        cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);

    }
}
