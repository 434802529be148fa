namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 警報種別
    /// </summary>
    public enum AlarmType
    {
        /// <summary>発生中警報</summary>
        Standing = 0,
        /// <summary>履歴警報</summary>
        Historical
    }
}
