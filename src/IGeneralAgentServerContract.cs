using System;
using System.ServiceModel;
using System.Collections.Generic;
using Welbetor.IA.iPCS.UACS.CommonData;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// Kernel Agent Server 用のサービスインターフェース
    /// </summary>
    [ServiceContract(Namespace = "http://UACS.AgentWCFCommon.IGeneralUACSAgentServerContract", CallbackContract = typeof(IAgentServerNotification))]
    public interface IGeneralAgentServerContract
    {
        /// <summary>
        /// 警報セッションの作成・取得を行います。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <returns>処理結果</returns>
        [OperationContract]
        UACSRtnCode RequestStartSession(Guid userID);

        /// <summary>
        /// 監視画面に対するフィルタ情報を取得します。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="recipe">属性情報</param>
        /// <returns>処理の結果</returns>
        [OperationContract]
        UACSRtnCode RegistAlarmAttributes(Guid alarmSessionID, Guid userID, AttributesRecipe recipe);


        /// <summary>
        /// 監視画面に対するフィルタ情報を取得します。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="recipe">属性情報</param>
        /// <param name="memResults">結果属性情報</param>
        /// <returns>処理結果</returns>
        [OperationContract(Name = "RegistAlarmAttributesResults")]
        UACSRtnCode RegistAlarmAttributes(Guid alarmSessionID,Guid userID, AttributesRecipe recipe, out byte[] memResults);

        /// <summary>
        /// 現在発生中の警報情報を取得するAPIです。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="recipe">属性情報</param>
        /// <returns>処理結果</returns>
        [OperationContract]
        UACSRtnCode RegistEngAttributes(Guid alarmSessionID, Guid userID, AttributesRecipe recipe);


        /// <summary>
        /// 現在発生中の警報情報を取得するAPIです。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="recipe">属性情報</param>
        /// <param name="memResults">結果属性情報</param>
        /// <returns>処理結果</returns>
        [OperationContract(Name = "RegistEngAttributesResults")]
        UACSRtnCode RegistEngAttributes(Guid alarmSessionID, Guid userID, AttributesRecipe recipe, out byte[] memResults);

        /// <summary>
        /// 最新の警報情報(Alarm概況・警報件数・警報一覧)をエージェントサーバから取得します。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="memKpi">Alarm概況</param>
        /// <param name="memAlarmMessages">警報一覧</param>
        /// <param name="newStartIndex">最新度チェック開始時のStartIndex</param>
        [OperationContract]
        UACSRtnCode GetStandingAlarmInfoBy(Guid alarmSessionID, Guid userID, SearchCondition searchCondition, out byte[] memKpi, out byte[] memAlarmMessages, out uint newStartIndex);

        /// <summary>
        /// 現在ステーション[A]に存在する警報アラーム情報を取得します。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="memKpi">結果。アラカ情報</param>
        /// <param name="memAlarmMessages">結果。警報一覧</param>
        /// <param name="memBuzzerMessages">結果。</param>
        [OperationContract]
        UACSRtnCode GetSMBAlarmInfo(Guid userID, out byte[] memKpi, out byte[] memAlarmMessages, out byte[] memBuzzerMessages);

        /// <summary>
        /// 現在発生中の警報のうち、指定された
        /// 警報IDに該当する警報情報を取得します。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="recipe">属性情報</param>
        [OperationContract]
        UACSRtnCode GetDetailAlarmInfoBy(Guid userID, Guid alarmID, AttributesRecipe recipe, out byte[] memAlarmInfo);

        /// <summary>
        /// 過去に発生した警報のうち、
        /// 指定された条件に該当する警報情報をエージェントサーバから取得します。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="recipe">属性情報</param>
        /// <param name="memAlarmInfo">結果。履歴警報情報</param>
        [OperationContract]
        UACSRtnCode GetAlarmSnapshot(Guid userID, SearchCondition searchCondition, AttributesRecipe recipe, out byte[] memAlarmInfo);

        /// <summary>
        /// 指定された警報発生源に該当するエンジニアリング設定情報をエージェントサーバから取得します。
        /// </summary>
        /// <param name="alarmSessionID">セッションID</param>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="alarmSrcNameList">名前リスト</param>
        /// <param name="stream">結果。エンジニアリング設定情報</param>
        [OperationContract]
        UACSRtnCode GetEngInfoBy(Guid alarmSessionID, Guid userID, List<string> alarmSrcNameList, out byte[] stream);

        /// <summary>
        /// エージェントサーバに設定されているフィルタ情報を取得します。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="memFilters">結果。フィルタ情報</param>
        [OperationContract]
        UACSRtnCode GetFilterInfo(Guid userID, out byte[] memFilters);

        /// <summary>
        /// 指定されたタグ識別子に該当する取合い警報情報を取得します。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="tagNameList">タグ識別子</param>
        /// <param name="memTagAlarmInfos">Tag取合い警報情報</param>
        [OperationContract]
        UACSRtnCode GetTagAlarmInfo(Guid userID, List<string> tagNameList, out byte[] memTagAlarmInfos);

        /// <summary>
        /// Gets information on all suppression groups for the user. SwitchSupressionGroupSetting
        /// turns groups on or off by name.
        /// </summary>
        [OperationContract]
        UACSRtnCode GetAllSuppressionGroupInfo(Guid userID, out byte[] memSupGroupInfo);

        /// <summary>
        /// 指定された警報に対して、確認または削除を行います。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="alarmIdList">警報ID</param>
        /// <param name="stream">結果。確認・削除を行った警報情報</param>
        [OperationContract]
        UACSRtnCode RequestAckDelAlarm(OperationEventArgs.Operation opeType, Guid userID, List<Guid> alarmIdList, out byte[] stream);

        /// <summary>
        /// 指定された警報に対して、シェルビング要求を行います。
        /// </summary>
        /// <param name="alarmIdList">警報ID</param>
        /// <param name="stream">結果。シェルビングアラーム情報</param>
        [OperationContract]
        UACSRtnCode RequestShelvingAlarm(Guid userID, string targetShelfName, List<Guid> alarmIdList, out byte[] stream);

        /// <summary>
        /// サプレッショングループの設定の有効/無効を切り替える
        /// </summary>
        [OperationContract]
        UACSRtnCode SwitchSupressionGroupSetting(Guid userID, System.Collections.Generic.IDictionary<string, bool> groupSwitchTargetList, out byte[] stream);

        /// <summary>
        /// 指定された警報に対して、アンシェルビング要求を行います。
        /// </summary>
        /// <param name="alarmIDList">警報ID</param>
        /// <param name="targetShelfNameList">シェルビングアラームフィルタ名</param>
        /// <param name="stream">シェルビングアラーム情報</param>
        [OperationContract]
        UACSRtnCode UnshelveMessages(Guid userID, List<Guid> alarmIDList, List<string> targetShelfNameList, out byte[] stream);


        /// <summary>
        /// エージェントサーバに設定されているシェルビングアラームフィルタに対し、
        /// 優先順位の最も高いシェルビングアラームフィルタを適用します。
        /// </summary>
        /// <param name="userID">操作ユーザID</param>
        /// <param name="targetShelfName">シェルビングアラームフィルタ名</param>
        [OperationContract]
        UACSRtnCode ResetShelf(Guid userID, string targetShelfName);

        /// <summary>
        /// Engineering情報DBの最終更新日を取得する
        /// </summary>
        /// <param name="lastUpdateDate">Engineering情報DBの最終更新日(マイクロ秒)</param>
        [OperationContract]
        UACSRtnCode GetEngDBUpdateDate(out ulong lastUpdateDate);
        
        /// <summary>
        /// 警報情報取得契機通知
        /// </summary>
        [OperationContract]
        UACSRtnCode NotifyHISAlarmInfo(byte[] stream);

        /// <summary>
        /// 自システムの異常情報の更新有無を確認
        /// </summary>
        /// <param name="stationName">[Information] traffic light用データ取得局名情報論理名</param>
        /// <param name="isAbnormal">異常情報の更新の有無</param>
        [OperationContract]
        UACSRtnCode GetDiagnosticData(string stationName, out bool isAbnormal);

        /// <summary>
        /// 自システムの異常詳細情報を取得
        /// </summary>
        /// <param name="stationName">[Information] traffic light用データ取得局名情報論理名</param>
        /// <param name="diagnosticDataList">警報一覧</param>
        [OperationContract]
        UACSRtnCode GetDiagnosticDetailData(string stationName, out DiagnosticInfoDataList diagnosticDataList);

        /// <summary>
        /// ユーザプロファイル情報を登録
        /// </summary>
        [OperationContract]
        UACSRtnCode RegistUserProfile(
            UserProfileInfo profile, out Guid userID, out bool reuseProfileFlag);

        /// <summary>
        /// 選択操作によって、エージェントサーバに登録したユーザを解除する。
        /// </summary>
        [OperationContract]
        UACSRtnCode ReleaseUserProfile(Guid userID);

        /// <summary>
        /// ユーザプロファイル情報を更新
        /// </summary>
        [OperationContract]
        UACSRtnCode UpdateUserProfile(Guid userID, UserProfileInfo profile);


        /// <summary>
        /// 警報セッションをクリアします。
        /// </summary>
        [OperationContract]
        UACSRtnCode ClearAlarmSession(Guid alarmSessionID, Guid userID);

        /// <summary>
        /// Gets the user-defined attribute names for the user. The result comes back as a
        /// serialized byte array in stream.
        /// </summary>
        [OperationContract]
        UACSRtnCode GetUserdefinedAttributeNames(Guid userID, out byte[] stream);

        /// <summary>
        /// エンジニアリングファイル情報の取得を行います。
        /// </summary>
        /// <param name="engFileList">エンジニアリングファイル情報リスト。</param>
        /// <returns>処理結果</returns>
        [OperationContract]
        UACSRtnCode GetUacsEngFileInfoList(out System.Collections.Generic.IList<CommonData.EngFileInfo> engFileList);

        /// <summary>
        /// 警報情報バックアップを行います
        /// </summary>
        /// <param name="alarmKind">バックアップ対象警報種別</param>
        /// <param name="backupFileName">バックアップ対象ファイル名</param>
        /// <returns>処理結果。</returns>
        [OperationContract]
        UACSRtnCode BackupAlarmData(AlarmType alarmKind,
            string backupFileName);

        /// <summary>
        /// 警報情報リストア を行います。
        /// </summary>
        /// <param name="alarmKind">リストア対象警報種別</param>
        /// <param name="restoreFileName">復元対象バックアップファイル名</param>
        /// <returns>処理結果。</returns>
        [OperationContract]
        UACSRtnCode RestoreAlarmData(AlarmType alarmKind,
            string restoreFileName, RestoreMode restoreMode);
    }
}
