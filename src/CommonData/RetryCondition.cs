namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 再取得条件
    /// </summary>
    public class RetryCondition
    {
    }
}
