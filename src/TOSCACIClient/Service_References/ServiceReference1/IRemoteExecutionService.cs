  namespace TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1
{
    using System.ServiceModel;
    using global::TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IRemoteExecutionService")]
    public interface IRemoteExecutionService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRemoteExecutionService/ExecuteWithConfig", ReplyAction="http://tempuri.org/IRemoteExecutionService/ExecuteWithConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1.ServiceFault), Action="http://tempuri.org/IRemoteExecutionService/ExecuteWithConfigServiceFaultFault" +
            "", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/TOSCAContinuousIntegration.TOSCACIRemoteE" +
            "xecutionService.Service")]
        string ExecuteWithConfig(string usernameHash, string passwordHash, string config, string resultType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRemoteExecutionService/ExecuteWithoutConfig", ReplyAction="http://tempuri.org/IRemoteExecutionService/ExecuteWithoutConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1.ServiceFault), Action="http://tempuri.org/IRemoteExecutionService/ExecuteWithoutConfigServiceFaultFaul" +
            "t", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/TOSCAContinuousIntegration.TOSCACIRemo" +
            "teExecutionService.Service")]
        string ExecuteWithoutConfig(string usernameHash, string passwordHash, string resultType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRemoteExecutionService/StartExecuteWithConfig", ReplyAction="http://tempuri.org/IRemoteExecutionService/StartExecuteWithConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1.ServiceFault), Action="http://tempuri.org/IRemoteExecutionService/StartExecuteWithConfigServiceFault" +
            "Fault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/TOSCAContinuousIntegration.TOSCACIR" +
            "emoteExecutionService.Service")]
        System.Guid StartExecuteWithConfig(string usernameHash, string passwordHash, string config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRemoteExecutionService/StartExecuteWithoutConfig", ReplyAction="http://tempuri.org/IRemoteExecutionService/StartExecuteWithoutConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1.ServiceFault), Action="http://tempuri.org/IRemoteExecutionService/StartExecuteWithoutConfigServic" +
            "eFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/TOSCAContinuousIntegration.TOSCA" +
            "CIRemoteExecutionService.Service")]
        System.Guid StartExecuteWithoutConfig(string usernameHash, string passwordHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRemoteExecutionService/GetExecutionInfo", ReplyAction="http://tempuri.org/IRemoteExecutionService/GetExecutionInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1.ServiceFault), Action="http://tempuri.org/IRemoteExecutionService/GetExecutionInfoServiceFaultFault" +
            "", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/TOSCAContinuousIntegration.TOSCACIRemoteE" +
            "xecutionService.Service")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TOSCAContinuousIntegration.TOSCACIExecution.CIExecutionResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TOSCAContinuousIntegration.TOSCACIExecution.ExecutionStarting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TOSCAContinuousIntegration.TOSCACIExecution.NoExecutionRunning))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TOSCAContinuousIntegration.TOSCACIExecution.SameAsPreviousInfo))]
        TOSCAContinuousIntegration.TOSCACIExecution.CIExecutionInfo GetExecutionInfo(byte[] previousHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRemoteExecutionService/StopExecution", ReplyAction="http://tempuri.org/IRemoteExecutionService/StopExecutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1.ServiceFault), Action="http://tempuri.org/IRemoteExecutionService/StopExecutionServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/TOSCAContinuousIntegration.TOSCACIRemoteE" +
            "xecutionService.Service")]
        void StopExecution(System.Guid id);
    }
}
