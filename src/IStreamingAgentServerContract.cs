using System.ServiceModel;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// Streaming受取用サービスインターフェース
    /// </summary>
    [ServiceContract(Namespace = "http://UACS.AgentWCFCommon.IStreamingAgentServerContract")]
    public interface IStreamingAgentServerContract
    {
        /// <summary>
        /// 警報バックアップファイルの返却を行います
        /// </summary>
        /// <param name="backupFileRequest">警報バックアップファイル取得リクエスト</param>
        /// <returns>警報バックアップファイルレスポンス</returns>
        [OperationContract]
        AlarmDataReply GetBackupAlarmData(AlarmDataRequest backupFileRequest);
    }
}
