namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// リストア方式
    /// </summary>
    public enum RestoreMode
    {
        /// <summary>上書き</summary>
        Overwrite = 0,
        /// <summary>追加</summary>
        Append
    }
}
