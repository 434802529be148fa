/*
 * Message contract for returning an alarm backup file: the return code travels as a message header
 * and the stream as the body. Dispose closes that stream without ever throwing.
 */
using System;
using System.IO;
using System.ServiceModel;
using Welbetor.IA.iPCS.UACS.CommonData;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// 警報バックアップファイルレスポンス 
    /// </summary>
    [MessageContract]
    public class AlarmDataReply : IAlarmDataReply, IDisposable
    {
        /// <summary>
        /// リターンコード
        /// </summary>
        [MessageHeader]
        public UACSRtnCode RtnCode { get; set; }

        /// <summary>
        /// 警報バックアップファイル
        /// </summary>
        [MessageBodyMember]
        public System.IO.Stream AlarmData { get; set; }

        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            if (this.AlarmData != null)
            {
                try
                {
                    this.AlarmData.Close();
                }
                catch
                {
                    // ストリームのクローズに失敗した場合に
                    // このメソッドはスローしない
                }
                finally
                {
                    // Cleared even when Close fails, so a second Dispose call skips the stream and
                    // does nothing.
                    this.AlarmData = null;
                }
            }
        }
    }
}
