namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 検索位置情報
    /// </summary>
    public class RetrieveRequest
    {
    }
}
