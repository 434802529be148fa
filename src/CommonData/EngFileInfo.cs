namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// エンジニアリングファイル情報
    /// </summary>
    public class EngFileInfo
    {
    }
}
