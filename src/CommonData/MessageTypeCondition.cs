namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 履歴検索条件(メッセージ種別)
    /// </summary>
    public class MessageTypeCondition
    {
    }
}
