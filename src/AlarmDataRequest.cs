using System.ServiceModel;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// 警報バックアップファイル取得リクエスト
    /// </summary>
    [MessageContract]
    public class AlarmDataRequest
    {
        /// <summary>
        /// バックアップファイル名
        /// </summary>
        [MessageBodyMember]
        public string FileName;
    }
}
