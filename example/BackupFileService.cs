/*
 * Serves a requested alarm backup file over the streaming contract. If a file exists at the
 * requested path, the reply carries a success code and a read stream opened on it; otherwise it
 * carries an error code and an empty stream.
 */
using System.IO;
using Welbetor.IA.iPCS.UACS.CommonData;
using Welbetor.IA.iPCS.UACS.WCFCommonLibrary;

namespace Example
{
    /// <summary>
    /// 要求された警報バックアップファイルを返すStreamingエージェントサーバ側のサービス
    /// </summary>
    public class BackupFileService : IStreamingAgentServerContract
    {
        /// <summary>
        /// ファイルがあればその内容を、なければ空のストリームとエラーを返します。
        /// </summary>
        public AlarmDataReply GetBackupAlarmData(AlarmDataRequest backupFileRequest)
        {
            if (!File.Exists(backupFileRequest.FileName))
            {
                // WCFはnullのストリームを送れないため空のストリームを返す
                return new AlarmDataReply { RtnCode = UACSRtnCode.Error, AlarmData = Stream.Null };
            }
            // The stream is returned open because it is read after this method returns. Closing it
            // here would leave nothing to send.
            return new AlarmDataReply { RtnCode = UACSRtnCode.Success, AlarmData = File.OpenRead(backupFileRequest.FileName) };
        }
    }
}
