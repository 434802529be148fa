namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 履歴検索条件(日時)
    /// </summary>
    public class DateCondition
    {
    }
}
