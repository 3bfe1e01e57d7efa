/*
 * Controls the magic window for a servant. It attaches the panel component under the root's
 * Anchors child, passes servant data to it and, after a reconnect, fetches that data again using
 * the stored template ID. Two eligibility checks, for star-up and rank-up, return 1 when allowed,
 * -1 when the feature or magic is unavailable, -2 at the cap and -3 when items are short. When
 * popTip is set, most failing cases also show a notice message.
 */
using UnityEngine;

/// <summary>
/// 隐藏英雄魔法面板
/// </summary>
public class UIServantMagicWnd : ViewController
{
    public uint servantTemplateID;
    private UIServantMagicWndComponent _comp;

    public UIServantMagicWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIServantMagicWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }
    public override void Open()
    {
        base.Open();
    }

	public override void Back()
	{
		// Returning while the item-track window is the child refreshes the component view before
		// the base back handling runs.
		if (Child == WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND)
		{
			_comp.UpdateView();
		}

		base.Back();
	}

    // Closing the window ends the component's property listener, so the listener of a closed window (its
    // snapshot unset) does not take the next magic change before the open one.
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }

    //添加子面板
    public override void AddReference()
    {
        base.AddReference();

        // Reuses the component on the Anchors child, or adds one if it is absent.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantMagicWndComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantMagicWndComponent>();
		}
        AddSubPanel(_comp);
    }

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
    {
        // The template ID is stored even when the component is not attached yet, so
        // OnReconnectHandle can fetch the data again later.
        servantTemplateID = servantInPlayerProperty.TemplateID.Value;

        if (_comp != null)
        {
            _comp.SetData(servantInPlayerProperty);
        }
    }

    public override void OnReconnectHandle()
    {
        if (_comp != null && _comp != null)
        {
            ReceiveDataServantInPlayerProperty servantInPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)servantTemplateID);
            _comp.SetData(servantInPlayerProperty);
        }
    }

    public int ServantMagicStarUpEnable(ServantInPlayerProperty servantInPlayerProperty, bool popTip = false)
    {
        //等级限制
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MAGIC, popTip))
        {
            return -1;
        }

        // Checks run in order: feature open, hero star requirement, star cap, then item count; the
        // first failure decides the returned code.
        if (servantInPlayerProperty.HeroStar < ConstValue.ServantMagicActiveNeedStar.Value)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3092).Name);
            }          
            return -1;
        }

        MagicStruct nMagicStruct = ViSealedDB<MagicStruct>.Data(servantInPlayerProperty.TemplateID);

        int curStar = servantInPlayerProperty.MagicProperty.MagicStar;

        if (curStar >= ConstValue.ServantMagicStarUpMax.Value)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(319).Name);
            }         
            return -2;
        }

        uint magicID = servantInPlayerProperty.MagicProperty.MagicID;

        int nItemID = 0;
        int nCount = 0;

        //激活操作
        if (magicID == 0)
        {
            // The activation cost comes from the first compose requirement; only that entry is
            // checked.
            nItemID = nMagicStruct.ComposeNeedList[0].ItemID.Value;
            nCount = nMagicStruct.ComposeNeedList[0].NeedCount;
        }
        else //升星操作
        {
            // The key is TemplateID * 1000 + current star, so template 205 at star 3 reads 205003;
            // only the first upgrade requirement is checked.
            MagicStarStruct magicStarStruct = ViSealedDB<MagicStarStruct>.Data((int)servantInPlayerProperty.TemplateID * 1000 + curStar);  // 从数据库配置表中获取下一星的数据
            nItemID = magicStarStruct.UpgradeNeedNodeList[0].ItemID;
            nCount = magicStarStruct.UpgradeNeedNodeList[0].ItemCount;
        }

        // Both paths compare the required count with the player's stock of that item.
        int nItemCount = LocalPlayerControler.Instance.GetItemCount((uint)nItemID, GameItemType.GAME_ITEM_TYPE_ITEM);

        if (nCount > nItemCount)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3092).Name);
            }
            return -3;
        }

        return 1;
    }

    public int ServantMagicRankUpEnable(ServantInPlayerProperty servantInPlayerProperty, bool popTip = false)
    {
        //等级限制
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MAGIC, popTip))
        {
            return -1;
        }

        MagicStruct nMagicStruct = ViSealedDB<MagicStruct>.Data(servantInPlayerProperty.TemplateID);

        // The rank level is read from MagicUpgrade, separate from the MagicStar used by the star
        // check.
        int curStarLevel = servantInPlayerProperty.MagicProperty.MagicUpgrade;

        uint magicID = servantInPlayerProperty.MagicProperty.MagicID;

        // Rank-up needs activated magic; without it the result is -1 and no notice is shown.
        if (magicID == 0)
        {
            return -1;
        }

        if (curStarLevel >= ConstValue.ServantMagicRankUpMax.Value)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1532).Name);
            }
            return -2;
        }

        // The key is TemplateID * 1000 + current rank level, so template 205 at level 2 reads
        // 205002.
        MagicUpgradeStruct nMagicUpgradeStruct = ViSealedDB<MagicUpgradeStruct>.Data((int)servantInPlayerProperty.TemplateID * 1000 + curStarLevel);
        // 升级魔法道具升为 NeedItem
        int nItemID = nMagicUpgradeStruct.UpgradeNeedNodeList[0].ItemID;
        int nItemCount = LocalPlayerControler.Instance.GetItemCount((uint)nItemID, GameItemType.GAME_ITEM_TYPE_ITEM);

        int nNeedCount = nMagicUpgradeStruct.UpgradeNeedNodeList[0].ItemCount;

        // Only the first upgrade requirement node is compared with the stock.
        if (nNeedCount > nItemCount)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3092).Name);
            }
            return -3;
        }
        return 1;
    }
}
