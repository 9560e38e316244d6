using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using TOSCAContinuousIntegration.TOSCACIClient.Dispatching;
using TOSCAContinuousIntegration.TOSCACIExecution;

namespace TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoteExecutionServiceClient : ClientBase<IRemoteExecutionService>, IRemoteExecutionServiceClient, IRemoteExecutionService
    {

        public RemoteExecutionServiceClient()
        {
        }

        public RemoteExecutionServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public RemoteExecutionServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public RemoteExecutionServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public RemoteExecutionServiceClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string ExecuteWithConfig(string usernameHash, string passwordHash, string config, string resultType)
        {
            return base.Channel.ExecuteWithConfig(usernameHash, passwordHash, config, resultType);
        }

        public string ExecuteWithoutConfig(string usernameHash, string passwordHash, string resultType)
        {
            return base.Channel.ExecuteWithoutConfig(usernameHash, passwordHash, resultType);
        }

        public Guid StartExecuteWithConfig(string usernameHash, string passwordHash, string config)
        {
            return base.Channel.StartExecuteWithConfig(usernameHash, passwordHash, config);
        }

        public Guid StartExecuteWithoutConfig(string usernameHash, string passwordHash)
        {
            return base.Channel.StartExecuteWithoutConfig(usernameHash, passwordHash);
        }

        public CIExecutionInfo GetExecutionInfo(byte[] previousHash)
        {
            return base.Channel.GetExecutionInfo(previousHash);
        }

        public void StopExecution(Guid id)
        {
            base.Channel.StopExecution(id);
        }

        ServiceEndpoint IRemoteExecutionServiceClient.Endpoint => this.Endpoint;
    }
}
