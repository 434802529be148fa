namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 自システムの異常詳細情報一覧
    /// </summary>
    public class DiagnosticInfoDataList
    {
    }
}
