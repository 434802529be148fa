using System;
using System.ServiceModel;
using Welbetor.IA.iPCS.UACS.CommonData;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// WebAPI 用のサービスインターフェース
    /// </summary>
    [ServiceContract(Namespace = "http://UACS.AgentWCFCommon.IHistoricalUacsAgentServerServics")]
    public interface IHistoricalAgentServerContract
    {
        /// <summary>
        /// 検索条件情報のキャッシュ登録を行います。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="memConditions">検索条件群</param>
        /// <param name="memRecipe">属性情報</param>
        /// <param name="memResults">結果。属性列情報</param>
        /// <returns>処理の結果</returns>
        [OperationContract]
        UACSRtnCode RegisterRetrieveConditions(Guid alarmSessionID, Guid userID, byte[] memConditions, byte[] memRecipe, out byte[] memResults);

        /// <summary>
        /// 警報検索情報のキャッシュ解除を行います。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <returns>処理の結果</returns>
        [OperationContract]
        UACSRtnCode UnRegisterRetrieveConditions(Guid alarmSessionID, Guid userID);

        /// <summary>
        /// キャッシュされた履歴を取得を行います。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="retrieveRequests">検索位置情報</param>
        /// <param name="memMessages">結果。検索位置情報を含む警報情報</param>
        /// <param name="nextRetryCondition">結果。再取得条件</param>
        /// <returns>処理の結果</returns>
        [OperationContract]
        UACSRtnCode GetHistoricalCacheInfoBy(Guid alarmSessionID, Guid userID, RetrieveRequest retrieveRequests, out byte[] memKpi, out byte[] memMessages, out RetryCondition nextRetryCondition);

        /// <summary>
        /// DataBaseに遡って履歴を取得を行います。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="memMessages">検索データの先頭から末尾までのStartIndexを含む警報情報</param>
        /// <param name="nextRetryCondition">結果。再取得条件</param>
        /// <returns>処理の結果</returns>
        [OperationContract]
        UACSRtnCode GetHistoricalInfoBy(Guid alarmSessionID, Guid userID, RetrieveRequest retrieveRequest, out byte[] memKpi, out byte[] memMessages, out RetryCondition nextRetryCondition, out bool isRetrieveEnd, out uint progress);

        /// <summary>
        /// DataBaseに遡っての履歴を取得しているときの取得中止通知を行います。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <returns>処理の結果</returns>
        [OperationContract]
        UACSRtnCode CancelGetHistoricalInfo(Guid alarmSessionID, Guid userID);

        /// <summary>
        /// 属性列のキャッシュを削除をを行います。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <returns>処理の結果</returns>
        [OperationContract]
        UACSRtnCode ClearAlarmSession(Guid alarmSessionID, Guid userID);
    }
}
