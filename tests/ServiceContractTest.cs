/*
 * Loads the service interfaces through WCF's ContractDescription.GetContract, which reads their
 * contract attributes by reflection. The tests check that each contract has operations. For the
 * general contract, they also check the callback type, that the notification is one-way, the
 * operation count, and that overloads are split into named operations.
 */
using System;
using System.Linq;
using System.ServiceModel.Description;
using Welbetor.IA.iPCS.UACS.WCFCommonLibrary;
using Xunit;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary.Tests
{
    /// <summary>
    /// サービスインターフェースがWCF契約として読み込めることの試験
    /// </summary>
    public class ServiceContractTest
    {
        /// <summary>
        /// 3つの契約がWCF契約として読み込めること
        /// </summary>
        [Theory]
        [InlineData(typeof(IGeneralAgentServerContract))]
        [InlineData(typeof(IHistoricalAgentServerContract))]
        [InlineData(typeof(IStreamingAgentServerContract))]
        public void ContractLoads(Type contractType)
        {
            // GetContract throws if the interface is not a valid service contract, so reaching the
            // assertions already shows the contract attributes are accepted.
            ContractDescription contract = ContractDescription.GetContract(contractType);

            Assert.Equal(contractType, contract.ContractType);
            Assert.NotEmpty(contract.Operations);
        }

        /// <summary>
        /// Kernel用契約は一方向の通知コールバックを持ち、オーバーロードを別名の操作として送ること
        /// </summary>
        [Fact]
        public void GeneralContractHasCallbackAndNamedOverloads()
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(IGeneralAgentServerContract));

            Assert.Equal(typeof(IAgentServerNotification), contract.CallbackContractType);
            OperationDescription notify = Assert.Single(contract.Operations, o => o.Name == "NotifyFromAgentServer");
            Assert.True(notify.IsOneWay);
            // 30 operations besides the notification make 31 operations in total.
            Assert.Equal(30, contract.Operations.Count(o => o != notify));
            // The overloads are told apart by parameter count. The plain name takes 3 parameters
            // and the "Results" name takes 4, which shows each overload is mapped to a different
            // operation name.
            Assert.Equal(3, contract.Operations.Find("RegistAlarmAttributes").SyncMethod.GetParameters().Length);
            Assert.Equal(4, contract.Operations.Find("RegistAlarmAttributesResults").SyncMethod.GetParameters().Length);
            Assert.Equal(3, contract.Operations.Find("RegistEngAttributes").SyncMethod.GetParameters().Length);
            Assert.Equal(4, contract.Operations.Find("RegistEngAttributesResults").SyncMethod.GetParameters().Length);
        }
    }
}
