/*
 * Loads activity definitions from XML into a list of DBActivityItem entries and finds them by type
 * and sub-type. The base LoadData hands the root's children to ParseData. ParseData passes each
 * node named activity to ParseActivityData, which builds or updates one item per child element and
 * calls ParseTime for the open and hold times. Loading a second document merges into the existing
 * list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

[Serializable]
public class DBActivity : DBTableBase
{
    /// <summary>
    /// Filled and merged by ParseActivityData; GetActivityItem skips any null entries in it.
    /// </summary>
    public List<DBActivityItem> mActivityItemList = new List<DBActivityItem>();

    //------------------------------------------------------------------------------
    public DBActivityItem GetActivityItem(uint type, uint sub_type)
    {
        // Linear scan that returns the first entry matching both keys, or null when none does; if
        // a pair appears twice, only the earlier entry is ever returned.
        int count = mActivityItemList.Count;

        for (int i = 0; i < count; ++i)
        {
            DBActivityItem item = mActivityItemList[i];
            if (item == null)
                continue;

            if (item.mType == type && item.mSubType == sub_type)
                return item;
        }

        return null;
    }

    //------------------------------------------------------------------------------
    public override void ParseData(XmlNodeList root_node_list)
    {
        base.ParseData(root_node_list);

        foreach (XmlNode root_node in root_node_list)
        {
            // Lowercasing lets Activity, ACTIVITY and activity nodes all be parsed; nodes with any
            // other name are ignored.
            string name = root_node.Name.ToLower();

            if (name == "activity")
            {
                ParseActivityData(root_node);
            }
        }
    }

    //------------------------------------------------------------------------------
    void ParseActivityData(XmlNode root_node)
    {
        // Decided once, before the loop. On the first load nothing is looked up, so two children
        // with the same Type and SubType both become items. On later loads each child updates its
        // matching item in place: a second file with Type 1, SubType 2 overwrites the existing 1/2
        // item rather than adding one.
        bool need_compare = false;

        if (mActivityItemList.Count > 0)
            need_compare = true;

        foreach (XmlNode node in root_node.ChildNodes)
        {
            XmlElement e = (XmlElement)node;
            if (e == null)
                continue;

            // A missing attribute gives an empty string, which XmlConvert rejects with an
            // exception, so Type, SubType, TimeType and Order must be present; OwnerType is the
            // only optional one.
            uint type = XmlConvert.ToUInt32(e.GetAttribute("Type"));
            uint sub_type = XmlConvert.ToUInt32(e.GetAttribute("SubType"));

            DBActivityItem item;

            if (need_compare)
            {
                item = GetActivityItem(type, sub_type);
                if (item == null)
                {
                    item = new DBActivityItem();
                    mActivityItemList.Add(item);
                }
            }
            else
            {
                item = new DBActivityItem();
                mActivityItemList.Add(item);
            }

            item.mType = type;
            item.mSubType = sub_type;
            item.mName = e.GetAttribute("Name");
            item.mTimeType = (EActivityTimeType)XmlConvert.ToInt32(e.GetAttribute("TimeType"));
            item.mOrder = XmlConvert.ToInt32(e.GetAttribute("Order"));
            if (e.HasAttribute("OwnerType"))
            {
                item.mOwnerType = (EActivityOwnerType)XmlConvert.ToInt32(e.GetAttribute("OwnerType"));
            }
            else
            {
                item.mOwnerType = EActivityOwnerType.eActivityWnd;
            }

            long open_time;
            long hold_time;
            ParseTime(out open_time, out hold_time, item.mTimeType, e, "OpenTime", "HoldTime");
            item.mOpenTime = open_time;
            item.mHoldTime = hold_time;
        }
    }

    //------------------------------------------------------------------------------
	void ParseTime(out long open_time, out long hold_time, EActivityTimeType time_type, XmlElement element, string open_time_str = "OpenTime",string hold_time_str = "HoldTime")
    {
        // Date and role-creation types are converted by ActivityHelper, which also receives the
        // time type; every other type is read below as a plain unsigned number.
        if (time_type == EActivityTimeType.EATT_DATE || time_type == EActivityTimeType.EATT_ROLE_CREAT_TIME )
        {
            open_time = ActivityHelper.GetDateTimeTotalSeconds(element.GetAttribute(open_time_str), time_type);
            hold_time = ActivityHelper.GetDateTimeTotalSeconds(element.GetAttribute(hold_time_str), time_type);
        }
        else
        {
            string open_time_attr = element.GetAttribute(open_time_str);
            string hold_time_attr = element.GetAttribute(hold_time_str);

            // A value containing a dash splits into more than one piece and yields 0, as does an
            // empty or missing attribute: "3600" gives 3600 while "1-5" gives 0. Non-numeric text,
            // or a number beyond the uint range, throws from XmlConvert.
            if (!string.IsNullOrEmpty(open_time_attr))
            {
                string[] split_time = open_time_attr.Split('-');

                if (split_time.Length <= 1)
                {
                    open_time = XmlConvert.ToUInt32(open_time_attr);
                }
                else
                {
                    open_time = 0;
                }
            }
            else
            {
                open_time = 0;
            }

            if (!string.IsNullOrEmpty(hold_time_attr))
            {
                string[] split_time = hold_time_attr.Split('-');

                if (split_time.Length <= 1)
                {
                    hold_time = XmlConvert.ToUInt32(hold_time_attr);
                }
                else
                {
                    hold_time = 0;
                }
            }
            else
            {
                hold_time = 0;
            }
        }
    }
}
