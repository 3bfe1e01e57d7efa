/*
 * A lazily created singleton list of ItemCheckData entries that holds total and selected counts
 * per item template. InitItem, AddItem and DelItem each build a probe entry and search the list
 * through GetItem. On a hit they change the matched entry; on a miss InitItem and AddItem append
 * the probe and DelItem does nothing. AddItem raises OnReflesh on both paths, DelItem raises it
 * only on a hit, and InitItem never raises it. GetItem compares entries with ==, so whether a
 * freshly built probe matches depends on how ItemCheckData defines equality.
 */
using UnityEngine;

public class WeaponMagicItemManager : ViDoubleLink3<ItemCheckData>
{

    public UIDelegate.Dele OnReflesh;
    private static WeaponMagicItemManager _Instance;
    public static WeaponMagicItemManager Instance
    {
        get
        {
            // Created on first access; the same instance is returned afterwards.
            if (_Instance == null)
            {
                _Instance = new WeaponMagicItemManager();
            }
            return _Instance;
        }
    }


    public void InitItem(int itemID, int Max)
    {
        ItemCheckData data = new ItemCheckData();
        data.ItemTemplate = itemID;
        data.TotalCount = Max;

        // 之前不存在 需要新添加
        ItemCheckData resultData = new ItemCheckData();
        if (GetItem(data, ref resultData))
        {
            // Repeated init of one item adds up its capacity: init with 3 and then with 2 gives a
            // TotalCount of 5.
            resultData.TotalCount += Max;
        }
        else
        {
            ViDoubleLinkNode3<ItemCheckData> tempNode = new ViDoubleLinkNode3<ItemCheckData>(data);

            // A new entry starts with TotalCount equal to Max and is appended at the tail.
            PushBack(data);
        }
    }

    public void AddItem(int itemID, int Max)
    {
        ItemCheckData data = new ItemCheckData();
        data.ItemTemplate = itemID;
        data.TotalCount = Max;

        // 之前不存在 需要新添加
        ItemCheckData resultData = new ItemCheckData();
        if (GetItem(data, ref resultData))
        {
            // Each call selects one more, clamped to the Max passed in this call rather than the
            // stored total. With Max 2 and SelectedCount already 2, the count stays 2.
            resultData.SelectedCount += 1;
            if (resultData.SelectedCount > data.TotalCount)
            {
                resultData.SelectedCount = data.TotalCount;
            }
            if (OnReflesh != null)
            {
                OnReflesh();
            }
        }
        else
        {
            ViDoubleLinkNode3<ItemCheckData> tempNode = new ViDoubleLinkNode3<ItemCheckData>(data);

            // On this path SelectedCount is not incremented; the appended entry keeps whatever
            // value ItemCheckData starts with.
            PushBack(data);
            if (OnReflesh != null)
            { 
                OnReflesh(); 
            }

        }


    }

    public void DelItem(int itemID)
    {
        ItemCheckData data = new ItemCheckData();
        data.ItemTemplate = itemID;

        ItemCheckData resultData = new ItemCheckData();
        if (GetItem(data, ref resultData))
        {
            // The count drops by one and never goes below zero, so DelItem on a count of 0 leaves
            // it at 0.
            resultData.SelectedCount -= 1;
            if (resultData.SelectedCount < 0)
            {
                resultData.SelectedCount = 0;
            }
            if (OnReflesh != null)
            {
                OnReflesh();
            }
            return;
        }

        // An unknown item id is ignored, and OnReflesh is not raised.
        return;
    }

    public bool GetItem(ItemCheckData data, ref ItemCheckData resultData)
    {
        ViDoubleLinkNode3<ItemCheckData> p = GetHead();
     
		// Walks from the head until IsEnd and returns the first match. resultData is overwritten
		// only on a hit, so on a miss the caller keeps its own pre-made object.
		while (!IsEnd(p))
		{
		    if (p.Data == data)
		    {
		        resultData = p.Data;
		        return true;
		    }
		    Next(ref p);
		}
		return false;
    }
}
