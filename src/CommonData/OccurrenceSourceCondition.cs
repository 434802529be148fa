namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 履歴検索条件(発生源)
    /// </summary>
    public class OccurrenceSourceCondition
    {
    }
}
