/// <summary>
/// 脚本配置数据：各配置表通过表格工具按表名读取
/// </summary>
public partial class file_script_data
{
    private HayUtilTable m_HayUtilTable = new HayUtilTable();
}
