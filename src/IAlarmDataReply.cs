using Welbetor.IA.iPCS.UACS.CommonData;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// 警報バックアップファイルレスポンス
    /// </summary>
    public interface IAlarmDataReply
    {
        /// <summary>リターンコード</summary>
        UACSRtnCode RtnCode { get; }

        /// <summary>警報バックアップファイル</summary>
        System.IO.Stream AlarmData { get; }
    }
}
