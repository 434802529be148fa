namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 検索条件
    /// </summary>
    public class SearchCondition
    {
    }
}
