/*
 * A singleton that turns a HeroElementType into an icon name stored in the UI text table.
 */
using UnityEngine;

public class ElementEnumDAL
{
    public ElementEnumDAL() { }

    # region 单体实例
    /// <summary>
    /// 单体实例
    /// </summary>
    private static ElementEnumDAL _mInstance = null;
    public static ElementEnumDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ElementEnumDAL();
            }
            return _mInstance;
        }
    }
    # endregion


    public string GetIcon(HeroElementType type)
    {
        // Element values index consecutive text rows from 158. For example, an element with value
        // 2 reads row 160.
        int textId = 158 + (int)type;
        string icon = UITextDAL.Instance.GetTextName(textId);
        return icon;
    }
}
