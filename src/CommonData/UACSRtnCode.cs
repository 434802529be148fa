namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// リターンコード
    /// </summary>
    public enum UACSRtnCode
    {
        /// <summary>正常終了</summary>
        Success = 0,
        /// <summary>異常終了</summary>
        Error
    }
}
