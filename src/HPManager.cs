/*
 * A singleton linked list of HPData, one per ID. Every operation builds a key HPData for the ID
 * and walks the list with GetItem, using HPData's ID equality. CreateHP and SetMaxValue add
 * missing entries; the other setters act only on entries that exist. Add wires each entry's
 * OnValueChanged to _OnValueChanged, which relays to the manager's own OnValueChanged. That way
 * one subscriber hears value changes from every bar.
 */
using UnityEngine;

public class HPManager : ViDoubleLink3<HPData>
{
    /// <summary>
    /// A single subscription point for the value changes of every stored entry. It receives the
    /// entry's ID and its new value.
    /// </summary>
    public UIDelegate.Dele<ulong, int> OnValueChanged;

    private static HPManager _Instance;
    public HPManager() { }
    public static HPManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new HPManager();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Works as an upsert. An existing ID keeps its current value and delegate and gets the new
    /// style, max, name and title. Otherwise the key object itself is filled and stored.
    /// </summary>
    public void CreateHP(ulong id, int maxValue, HPStyleEnum hpStyle, string name, string title)
    {
        HPData hpData = new HPData();
        hpData.Init(id);

        HPData resultData = new HPData();
        if (GetItem(hpData, ref resultData))
        {
            resultData.SetHPStyle(hpStyle);
            resultData.SetMaxValue(maxValue);
            resultData.SetName(name);
            resultData.SetTitle(title);
        }
        else
        {
            hpData.SetHPStyle(hpStyle);
            hpData.SetMaxValue(maxValue);
            hpData.SetName(name);
            hpData.SetTitle(title);
            this.Add(hpData);
        }
    }

    /// <summary>
    /// Makes sure an entry exists, then sets its style. Max, name and title keep their earlier
    /// values or their defaults.
    /// </summary>
    public void CreateHP(ulong id, HPStyleEnum type)
    {
        CreateHP(id);
        SetHPStyle(id, type);
    }

    /// <summary>
    /// Adds a bare entry with default values only when the ID is absent. An existing entry is left
    /// untouched.
    /// </summary>
    public void CreateHP(ulong id)
    {
        HPData hpData = new HPData();
        hpData.Init(id);

        HPData resultData = new HPData();
        if (GetItem(hpData, ref resultData))
        {
        }
        else
        {
            this.Add(hpData);
        }
    }

    public void SetHPStyle(ulong id, HPStyleEnum hpStyle)
    {
        HPData hpData = new HPData();
        hpData.Init(id);

        HPData resultData = new HPData();
        if (GetItem(hpData, ref resultData))
        {
            resultData.SetHPStyle(hpStyle);
        }
    }

    public void SetName(ulong id, string name)
    {
        HPData hpData = new HPData();
        hpData.Init(id);

        HPData resultData = new HPData();
        if (GetItem(hpData, ref resultData))
        {
            resultData.SetName(name);
        }
    }

    public void SetTitle(ulong id, string title)
    {
        HPData hpData = new HPData();
        hpData.Init(id);

        HPData resultData = new HPData();
        if (GetItem(hpData, ref resultData))
        {
            resultData.SetTitle(title);
        }
    }

    private void _CreateHP(ulong id, int maxValue)
    {
        // Creates or updates the entry with Plain style and an empty name and title.
        CreateHP(id, maxValue, HPStyleEnum.Plain, string.Empty, string.Empty);
    }


    /// <summary>
    /// Unlike SetHPStyle, SetName, SetTitle and SetValue, this creates the entry when the ID is
    /// missing, with only its max set.
    /// </summary>
    public void SetMaxValue(ulong id, int maxValue)
    {
        HPData hpData = new HPData();
        hpData.Init(id);

        HPData resultData = new HPData();
        if (GetItem(hpData, ref resultData))
        {
            resultData.SetMaxValue(maxValue);
        }
        else
        {
            hpData.SetMaxValue(maxValue);
            this.Add(hpData);
        }
    }

    /// <summary>
    /// Ignores unknown IDs. On a hit, the entry's SetValue raises OnValueChanged through the relay.
    /// </summary>
    public void SetValue(ulong id, int value)
    {
        HPData hpData = new HPData();
        hpData.Init(id);

        HPData resultData = new HPData();
        if (GetItem(hpData, ref resultData))
        {
            resultData.SetValue(value);
        }
    }

    /// <summary>
    /// Skips data that Has reports present. Otherwise it attaches the relay before appending, which
    /// replaces any delegate the data already carried.
    /// </summary>
    public void Add(HPData data)
    {
        if (this.Has(data))
        {
            return;
        }
        data.OnValueChanged = _OnValueChanged;

        this.PushBack(data);
    }

    /// <summary>
    /// Uses the node overload of GetItem so the base list can unlink the node itself. Unknown IDs
    /// are ignored.
    /// </summary>
    public void Remove(ulong id)
    {
        HPData data = new HPData();
        data.Init(id);
        ViDoubleLinkNode3<HPData> resultNode = new ViDoubleLinkNode3<HPData>(data);
        if (GetItem(data, ref resultNode))
        {
            base.Remove(resultNode);
        }
    }

    public bool GetItem(ulong id, ref HPData resulteData)
    {
        HPData data = new HPData();
        data.Init(id);
        return GetItem(data, ref resulteData);
    }

    /// <summary>
    /// Walks from the head. On a hit, resultData becomes the stored instance. On a miss, it is left
    /// as passed and the method returns false.
    /// </summary>
    public bool GetItem(HPData data, ref HPData resultData)
    {
        ViDoubleLinkNode3<HPData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data == data)
            {
                resultData = node.Data;
                return true;
            }

            ViDoubleLink3<HPData>.Next(ref node);
        }

        return false;
    }

    public bool GetItem(HPData data, ref ViDoubleLinkNode3<HPData> resultData)
    {
        ViDoubleLinkNode3<HPData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data == data)
            {
                resultData = node;
                return true;
            }

            ViDoubleLink3<HPData>.Next(ref node);
        }

        return false;
    }

    /// <summary>
    /// Returns the stored entry for the ID. When the ID is absent, it returns the fresh key object
    /// with default values, so the result is never null.
    /// </summary>
    public HPData GetData(ulong id)
    {
        HPData data = new HPData();
        data.Init(id);
        GetItem(data, ref data);
        return data;
    }

    private void _OnValueChanged(ulong id, int value)
    {
        if (OnValueChanged != null)
        {
            OnValueChanged(id, value);
        }
    }
}
