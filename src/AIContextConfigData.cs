/*
 * Holds one AI template's settings: the template number, which stays at the error value 0 until
 * set, the primary controller name, and a list of custom entries that only grows.
 */
using System.Collections.Generic;

/// <summary>
/// 一个AI模板的配置：模板编号、主控制器资源名与用户自定义的状态机参数
/// </summary>
public class AIContextConfigData
{
    public int AITemplateID = AIContextManager.ErrorAITemplateID;
    public string AIPrimaryControllerName = string.Empty;

    private List<CustomConfigDataEntry> mUserCustomDefineData = new List<CustomConfigDataEntry>();

    /// <summary>
    /// Null entries are dropped.
    /// </summary>
    public void AddUserCustomDefine(CustomConfigDataEntry _entry)
    {
        if (_entry == null)
        {
            return;
        }
        mUserCustomDefineData.Add(_entry);
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see entries added later.
    /// </summary>
    public List<CustomConfigDataEntry> GetUserDefineData()
    {
        return mUserCustomDefineData;
    }
}
