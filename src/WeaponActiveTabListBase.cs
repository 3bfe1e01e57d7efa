/*
 * Fills a tab list with three fixed weapon tabs each time the container size is initialised, then
 * reselects the stored slot type.
 */
using System.Collections.Generic;

public class WeaponActiveTabListBase : TabListBase
{

    public WeaponActiveTabListBase() {

    }
 
    #region override
    public override void Show()
    {
        base.Show();
    }

    public override void InitContainerSize(int size)
    {
        base.InitContainerSize(size);
        // The size argument does not set the tab count; the list is rebuilt with three entries on
        // every call.
        _SetList();
    }
    #endregion

    #region private function 
	
    /// <summary>
    /// 设置列表数据
    /// </summary>
    private void _SetList()
    {
        List<BaseTabData> list = new List<BaseTabData>();
        for (int i = 0; i < 3; i++)
        {
            WeaponActiveTabData data = new WeaponActiveTabData();

            data.TabIndex = i;
            // Names come from consecutive text ids: tab 0 uses 136, tab 1 uses 137 and tab 2 uses
            // 138.
            data.TabName = _GetTextName(136 + i);

            list.Add(data);
        }
        SetDataList(list);

        // This runs after SetDataList, so the selection is applied to the freshly set tabs.
        SetSelected(_selectedSlotType);         // 选择Type
    }
    #endregion
}
