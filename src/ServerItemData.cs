 
/// <summary>
/// Holds one server's display, address and grouping fields, plus a selected flag whose setter
/// raises OnSelected. The status property is a plain int, with Status naming the values 0 to 2.
/// </summary>
public class ServerItemData
{
    public enum Status
    {
        Down = 0,//空闲
        Hot = 1,//火爆
        Recommend = 2,//推荐
    }

    private bool _selected;

    public event OnSelectEventHandler OnSelected;
    public delegate void OnSelectEventHandler();
    


    #region Properties
    /// <summary>
    /// 服务器名称
    /// </summary>
    public string serverName { get; set; }
    /// <summary>
    /// 服务器公告
    /// </summary>
    public string serverNote { get; set; }

    public int serverID { get; set; }

    public string serverIP { get; set; }

    public int serverPort { get; set; }

    public int status { get; set; }

    public bool isRecommonded { get; set; }


    public bool isLogged { get; set; }

    public bool isLastLogged { get; set; }


    public int groupID { get; set; }


    public int areaID { get; set; }


    public bool isLocal { get; set; }
    public bool isDefault { get; set; }


    public bool selected
    {
        get
        {
            return this._selected;
        }
        set
        {
            this._selected = value;
            // The event fires on every assignment, even when the value is unchanged, so listeners
            // are notified each time selected is set.
            if (OnSelected != null)
            {
                OnSelected();
            }
        }
    }
    #endregion
}
