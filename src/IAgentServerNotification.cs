/*
 * Callback contract named by IGeneralAgentServerContract; its single one-way operation lets the
 * server push notifications without awaiting a reply.
 */
using System.ServiceModel;
using Welbetor.IA.iPCS.UACS.CommonData;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    public interface IAgentServerNotification
    {
        /// <summary>
        /// エージェントサーバからの通知です。
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyFromAgentServer(NotificationData notification);
    }
}
